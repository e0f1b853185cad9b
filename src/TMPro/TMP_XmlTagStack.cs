/*
 * Declares two option enums with explicit values and a plain struct that records a tag attribute's
 * name hash, value type, value span and value hash.
 */
using UnityEngine;


namespace TMPro
{
    public enum TextureMappingOptions { Character = 0, Line = 1, Paragraph = 2, MatchAspect = 3 }
    public enum VertexSortingOrder { Normal = 0, Reverse = 1, Depth = 2 }


    public struct XML_TagAttribute
    {
        public int nameHashCode;
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
}
