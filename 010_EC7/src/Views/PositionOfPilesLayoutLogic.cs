/*
 * Holds the viewer type for the pile-position layout. It starts as NotSet unless a type is passed
 * to the constructor, and ViewerType can replace it at any time.
 */
namespace EC7.Views
{
    public class PositionOfPilesLayoutLogic
    {
        /// <summary>
        /// fields
        /// </summary>
        private ViewerTypeEnum _viewerType;

        // CONSTRUCTOR
        public PositionOfPilesLayoutLogic()
        {
            this._viewerType = ViewerTypeEnum.NotSet;
        }

        public PositionOfPilesLayoutLogic(ViewerTypeEnum viewerType)
        {
            this._viewerType = viewerType;
        }

        // publiccowe właściwości:
        public ViewerTypeEnum ViewerType
        {
            get => this._viewerType;
            set => _viewerType = value;
        }
    }
}
