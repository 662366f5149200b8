namespace IronBug.Pagination
{
    /// <summary>
    /// What a list screen sends: the search text, the page window (Start rows skipped, Number rows taken)
    /// and the sort (Predicate names a sort field, Reverse sorts descending).
    /// </summary>
    public class QueryFilter
    {
        public string Search { get; set; }
        public int Start { get; set; }
        public int Number { get; set; } = 10;
        public string Predicate { get; set; }
        public bool Reverse { get; set; }
    }
}
