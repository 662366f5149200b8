// Namespaces that 003's PropostaController.3.cs imports but from which nothing is called (to be dropped there).
namespace PrivatraUtil3.Common.Enums { internal static class NamespaceImportado { } }
namespace PrivatraUtil4.Helpers { internal static class NamespaceImportado { } }
