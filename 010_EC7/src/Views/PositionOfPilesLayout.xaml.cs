/*
 * User control that wraps an inner positionOfPiles element and forwards state to it. Assigning
 * Logic pushes the same object into that element, and each DataContext change is copied down to
 * it. Initialize and the activate-all button only delegate to the inner element, while
 * SetAppropriateIndexes sets bottom captions on three named fields.
 */
using System.Windows;
using System.Windows.Controls;

namespace EC7.Views
{
    public partial class PositionOfPilesLayout : UserControl
    {
        ////////////////
        // Properties //
        ////////////////

        private PositionOfPilesLayoutLogic _logic = new PositionOfPilesLayoutLogic();
        public PositionOfPilesLayoutLogic Logic
        {
            get => _logic;
            set
            {
                _logic = value;
                this.positionOfPiles.Logic = _logic;
            }
        }


        ///////////////
        // CONSTRUCT //
        ///////////////

        public PositionOfPilesLayout()
        {
            InitializeComponent();
            // Copies every new DataContext into the inner element, so it always follows whatever
            // this control is currently bound to.
            this.DataContextChanged += (s, e) => positionOfPiles.DataContext = this.DataContext;
        }


        /////////////
        // METHODS //
        /////////////

        public void Initialize()
        {
            positionOfPiles.Initialize();
        }


        public void SetAppropriateIndexes(string index)
        {
            this.exName.BottomText = string.Format("", EC7.Resources.Strings.xIndex, index);
            this.ezName.BottomText = string.Format("", EC7.Resources.Strings.zMIndex, index);
            this.myadName.BottomText = string.Format("", EC7.Resources.Strings.yadIndex, index);
        }


        ///////////////
        // EVENTS ACTIONS //
        //////////////

        private void TextBlock_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            // Acts only when the inner context is PileCapsData whose ConnectionType is a
            // ConnectorType; in any other case the handler does nothing.
            if (this.positionOfPiles.DataContext is EC7.Models.PileCapsData connectionData)
            {

                if (connectionData.ConnectionType is EC7.Common.Connectors.ConnectorType connector)
                {
                    connector.Ex = connector.Ex;

                    connector.Ez = connector.Ez;
                }
            }
        }


        private void ButtonActivateAllConnectors_Click(object sender, RoutedEventArgs e)
        {
            positionOfPiles.ActivateAllConnectors();
        }
    }
}
