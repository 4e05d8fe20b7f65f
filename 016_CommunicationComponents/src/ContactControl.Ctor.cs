using CommonControls.Configuration;

namespace CommunicationComponents
{
    public partial class ContactControl
    {
        public ContactControl(ICommonAppSettings settings)
        {
            InitializeComponent();
            _settings = settings;
        }
    }
}
