// Stand-in for the maker's framework: namespaces that the code imports and takes nothing from.
namespace OBSAVEL.Render { static class Namespace { } }
namespace OBSAVEL.Services { static class Namespace { } }
namespace OBSAVEL.Web.Services { static class Namespace { } }
namespace OBSAVEL.Xml { static class Namespace { } }
namespace OBSAVEL.Business.Data { static class Namespace { } }
namespace OBSAVEL.Data.Queries { static class Namespace { } }
namespace OBSAVEL.ComponentModel.Design { static class Namespace { } }
namespace OBSAVEL.ComponentModel.Rules { static class Namespace { } }
namespace OBSAVEL.ComponentModel.DataPortal { static class Namespace { } }
namespace OBSAVEL.ComponentModel.Aop { static class Namespace { } }
namespace OBSAVEL.Util.ExportPackage { static class Namespace { } }
