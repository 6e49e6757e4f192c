/*
 * Code-behind for a DevExpress layout group that only loads its XAML-defined content and holds no
 * logic of its own.
 */
using DevExpress.Xpf.LayoutControl;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    /// <summary>
    /// Interaction logic for SendMessageTypeGroupView.xaml
    /// </summary>
    public partial class SendMessageTypeGroupView : LayoutGroup
    {
        public SendMessageTypeGroupView()
        {
            InitializeComponent();
        }
    }
}
