namespace ImportMigration
{
    public static class ObjectHolder
    {
        /// <summary>True once a network search has finished.</summary>
        public static bool isSearchCompleted;
    }
}
