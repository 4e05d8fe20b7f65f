/*
 * Declares a shape class whose only addition is a nested value type, Data, which groups nine
 * double-precision measurements behind read-write properties. Each property reads or writes one
 * private field with no validation, so any value, including zero, negative or NaN, is stored as
 * given. Because Data is a struct, assigning or passing it by value copies all nine fields, and
 * changes to a copy do not reach the original.
 */
using System.Windows;
using BraveRex.Controls.Primitives;
namespace EC7.Controls
{
public class DoubleSquarePadTopShape : DoubleSquarePadTopShapeBaseImpl
{
/// <summary>
/// Protected internal, so derived classes and code in the same assembly can use it; a default
/// instance holds 0 in every field.
/// </summary>
protected internal struct Data
{
/// <summary>
/// Read and written only through L; the other eight fields pair the same way with B, l1, l2, b1,
/// b2, ey, ex1 and ex2, in declaration order.
/// </summary>
private double totalLength;
private double totalWidth;
private double firstLength;
private double secondLength;
private double firstWidth;
private double secondWidth;
private double eccentricityY;
private double firstEccentricityX;
private double secondEccentricityX;
public double L
{
// NoInlining keeps each accessor a real method call rather than letting the JIT copy its body into
// callers; every accessor here carries it.
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return totalLength;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
totalLength = value;
}
}
public double B
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return totalWidth;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
totalWidth = value;
}
}
public double l1
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return firstLength;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
firstLength = value;
}
}
public double l2
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return secondLength;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
secondLength = value;
}
}
public double b1
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return firstWidth;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
firstWidth = value;
}
}
public double b2
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return secondWidth;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
secondWidth = value;
}
}
public double ey
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return eccentricityY;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
eccentricityY = value;
}
}
public double ex1
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return firstEccentricityX;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
firstEccentricityX = value;
}
}
public double ex2
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
{
return secondEccentricityX;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
{
// No relation between ex1, ex2 and the other values is enforced here.
secondEccentricityX = value;
}
}
}
}
}
