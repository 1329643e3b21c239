namespace TMPro
{
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5 }

    [System.Flags]
    public enum TextRenderFlags { DontRender = 0x0, Render = 0xFF }

    public enum TextureMappingOptions { Character = 0, Line = 1, Paragraph = 2, MatchAspect = 3 }
    
    public enum VertexSortingOrder { Normal = 0, Reverse = 1, Depth = 2 }

    /// <summary>
    /// Structure used internally for building dictionary for XML Tags.
    /// </summary>
    public struct XML_TagAttribute
    {
        // Defining a structure to hold the value of the various attributes in a rich text tag.
        public int nameHashCode;
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }

}
