namespace DataBoy.Common
{
    internal static class IconPos
    {
        public const int DatabaseIcon = 1;
        public const int TableIcon = 2;
        public const int ColumnIcon = 3;
        public const int IndexIcon = 4;
        public const int PrimaryKeyIcon = 5;

    }
}
