/*
 * Declares plain enums and field-only structs in the TMPro namespace, with no methods or behaviour
 * of their own. The structs only hold indexes, lengths, metrics and hash codes that other code
 * must fill in. Being structs, they are copied by value on assignment.
 */
using UnityEngine;
using TMPro;

namespace TMPro
{
    public enum Compute_DistanceTransform_EventTypes
    {
        Processing,
        Completed
    }

    public enum MaskingOffsetMode
    {
        Percentage,
        Pixel
    }

    public enum MaskingTypes
    {
        MaskOff,
        MaskHard,
        MaskSoft
    }

    public struct TMP_PageInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }

    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    public enum TMP_TextElementType
    {
        Character,
        Sprite
    }

    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        public int hashCode;
    }

    /// <summary>
    /// None is 0 and each other member is a single distinct bit (1, 2, 4). A bitwise OR such as 1|4
    /// = 5 therefore matches no named member.
    /// </summary>
    public enum TagType
    {
        None = 0,
        NumericalValue = 1,
        StringValue = 2,
        ColorValue = 4
    }

    public enum TagUnits
    {
        Pixels,
        FontUnits,
        Percentage
    }

    public enum TextOverflowModes
    {
        Overflow,
        Ellipsis,
        Masking,
        Truncate,
        ScrollRect,
        /// <summary>
        /// Members count up from Overflow = 0, so Page is 5.
        /// </summary>
        Page
    }

    public enum TextRenderFlags
    {
        Render,
        DontRender,
        GetPreferredSizes
    }

    public enum TextureMappingOptions
    {
        Character,
        Line,
        Paragraph,
        MatchAspect
    }

    public struct XML_TagAttribute
    {
        public int nameHashCode;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
}
