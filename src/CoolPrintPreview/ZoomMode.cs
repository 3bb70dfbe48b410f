/*
 * Names five zoom choices for a print preview, numbered zero through four.
 */
namespace CoolPrintPreview
{
    internal enum ZoomMode
    {
        ActualSize = 0,
        FullPage = 1,
        PageWidth = 2,
        TwoPages = 3,
        Custom = 4,
    }
}
