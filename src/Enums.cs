/*
 * Choices that size the image blocks (paper size, colour depth) and the states of Form1's mouse
 * handling.
 */
namespace FMIT
{
    /// <summary>
    /// Paper of the printed page; the map area is sized for it. The zero value is the menu's
    /// checked 8.5 by 11 inches.
    /// </summary>
    public enum PaperSize
    {
        EightAndAHalfByEleven,
        EightAndAHalfByFourteen,
        ElevenBySeventeen
    }

    /// <summary>
    /// Kind of map page; the title block, north arrow, scale and effective date are sized for it.
    /// </summary>
    public enum ColorDepth
    {
        BlackandWhite,
        Color,
        FlatMap
    }

    /// <summary>
    /// Mouse mode of the main form: a block armed (Moving), a block being dragged (Selected), a
    /// zoom tool active, or none of these (Idle).
    /// </summary>
    public enum ToolState
    {
        Idle,
        FirmetteAreaMoving,
        FirmetteAreaSelected,
        NorthArrowAreaMoving,
        NorthArrowSelected,
        TitleBlockAreaMoving,
        TitleBlockSelected,
        ScaleMoving,
        ScaleSelected,
        EffectiveDateMoving,
        EffectiveDateSelected,
        ZoomInMoving,
        ZoomOutMoving,
        ZoomBoxMoving,
        ZoomBoxDown
    }
}
