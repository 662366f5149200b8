// Temporary: namespaces whose called members are not yet written (removed when filled).
namespace IronBug { class _Pending { } }
namespace IronBug.DomainValidation.Exceptions { class _Pending { } }
namespace IronBug.Helpers.SQL { class _Pending { } }
namespace IronBug.Helpers.Extensions { class _Pending { } }
namespace IronBug.Security.MVC { class _Pending { } }
namespace IronBug.Web { class _Pending { } }
namespace IronBug.Web.Mvc { class _Pending { } }
namespace IronBug.Web.Kendo.Mvc.Grid.Sorting { class _Pending { } }
namespace IronBug.Exceptions { class _Pending { } }
namespace IronBug.Extension { class _Pending { } }
namespace IronBug.Logger { class _Pending { } }
namespace IronBug.Alerts { class _Pending { } }
