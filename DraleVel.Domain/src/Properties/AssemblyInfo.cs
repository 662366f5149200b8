using System.Runtime.CompilerServices;

// TelroZa's actions and LINQ to SQL entities call the internal checks and checkout helpers
// (DeveSerColaborador, LiberarCheckout, EstaEmChekinOuEmCheckoutCom, ...).
[assembly: InternalsVisibleTo("TelroZa")]
