// The tests reach the add-in's internal caches and helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Addin.Tests")]
