// The domain's validators, specifications and services are internal; the tests reach them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
