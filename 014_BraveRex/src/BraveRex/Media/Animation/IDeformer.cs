/*
 * Contract for reshaping 3D points according to an animation progress value.
 */
using System.Windows.Media.Media3D;

namespace BraveRex.Media.Animation
{
    public interface IDeformer
    {
        Point3DCollection Deform(Point3DCollection points, double progress);
    }
}
