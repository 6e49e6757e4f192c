using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Registrators
{
    /// <summary>
    /// Base of the Server Explorer actions that the code names but whose work no file of it shows:
    /// a caption, the permission "caption (Server Explorer)", always disabled.
    /// </summary>
    public abstract class PlaceholderAction : ServerTreeAction
    {
        private readonly string caption;

        protected PlaceholderAction(string caption)
        {
            this.caption = caption;
        }

        protected override string Permission => caption + " (Server Explorer)";

        public override string GetCaption() => caption;

        public override ActionState CheckActionState(ActionArgs args) => ActionState.Disabled;

        protected override void Execute(IServer server)
        {
        }
    }

    /// <summary>
    /// The same for the actions on a report's selected row.
    /// </summary>
    public abstract class PlaceholderRowAction : SingleSelectionAction
    {
        private readonly string caption;

        protected PlaceholderRowAction(string caption)
        {
            this.caption = caption;
        }

        protected override string Permission => caption + " (Server Explorer)";

        public override string GetCaption() => caption;

        public override ActionState CheckActionState(ActionArgs args) => ActionState.Disabled;
    }

    /// <summary>
    /// Base of the reports that the code names but whose loading no file of it shows: a title, the
    /// permission "title (Server Explorer)", a row type and no filter or loading method.
    /// </summary>
    public abstract class PlaceholderReport : ReportDescriptor, ITreeConfigReportItem
    {
        private readonly string title;

        private readonly Type targetObjectType;

        protected PlaceholderReport(string title, Type targetObjectType)
        {
            this.title = title;
            this.targetObjectType = targetObjectType;
        }

        public override string Title => title;

        public override MethodId LoadingMethodId => null;

        public override bool VisibleFilter => false;

        public override Type TargetObjectType => targetObjectType;

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo(title + " (Server Explorer)");
    }

    /// <summary>
    /// Base of the report rows whose data no file of this code shows: no caption, no columns.
    /// </summary>
    public abstract class PlaceholderRow : BLReportBase
    {
        protected PlaceholderRow()
        {
        }

        protected PlaceholderRow(TBaseObject transport, IServer server)
            : base(transport, server)
        {
        }

        public override string GetCaption() => string.Empty;

        public override string[] GetOrderProperties() => new string[0];
    }

    /// <summary>
    /// Base of the report filters whose fields no file of this code shows: the transport filter
    /// carries only the query.
    /// </summary>
    [Serializable]
    public abstract class PlaceholderFilter : BLReportBaseFilter
    {
        protected PlaceholderFilter()
        {
        }

        protected PlaceholderFilter(IServer server)
            : base(server)
        {
        }

        protected PlaceholderFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override object GetTransport()
        {
            var transport = new TBaseFilter();

            InitFilter(transport);

            return transport;
        }
    }
}
