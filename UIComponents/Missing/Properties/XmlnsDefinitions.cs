using System.Windows.Markup;

[assembly: XmlnsDefinition("http://service-manager/ui/common", "Com.Torsatra.ServiceManager.UIComponents.BaseUIC")]
