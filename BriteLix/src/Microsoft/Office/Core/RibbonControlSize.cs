namespace Microsoft.Office.Core
{
    /// <summary>
    /// Specifies the icon sizes for controls
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.RibbonControlSize")]
    public enum RibbonControlSize
    {
            /// <summary>
            /// This constant is not used.  If used, it will be rendered as well-formed,
            /// but invalid, XML and will not be parsable by any Ribbon-compatible host.
            /// </summary>
            RibbonControlSizeRegular = 0,
            /// <summary>
            /// Use large icons for controls having large icon element sizes, and fall
            /// back to controls having small icon element sizes
            /// </summary>
            RibbonControlSizeLarge = 1,
    }
}
