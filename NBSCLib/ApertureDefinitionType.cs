/*
 * Names the standard apertures. ApertureDefinition.Create builds one definition per value, and
 * GetAllStandardApertures lists them in declared order. The values are implicitly numbered from
 * zero, so reordering them changes their numbers.
 */
namespace NBSCLib
{
    public enum ApertureDefinitionType
    {
        Slit,
        SlitOver,
        SlitUnder,
        SlitGrad2,
        SlitGrad1,
        Round,
        RoundOver,
        RoundUnder,
        RoundWide,
        Square,
        SquareOver,
        SquareUnder,
        Rectangle2_3,
        RectangleWide,
        Rectangle2Line,
        Diamond,
        DiamondOver,
        DiamondOver50,
        DiamondUnder,
        DiamondWide,
        Diamond2,
        DiamondLorroria,
        Cat1,
        Cat2,
        Cat3,
    }
}
