// Temporary: IronBug.Helpers.SQL is imported by 006 BLL/KitAnexoBLL.cs, which uses nothing from it; removed once that using line is dropped.
namespace IronBug.Helpers.SQL { class _Pending { } }
