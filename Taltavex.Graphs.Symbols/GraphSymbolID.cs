/*
 * Defines two enumerations with explicit numeric values: one names graph marker symbols and the
 * other names line drawing styles. Because every member's number is written out, inserting or
 * reordering members does not change the numbers of the others.
 */
namespace Taltavex.Graphs.Symbols
{
    #region GraphSymbol names
    /// <summary>
    /// Values run from 0 to 61 with no gaps. Most base shapes are followed by four arrow variants,
    /// always in the order left-down, right-down, left-up, right-up, at the next four numbers.
    /// </summary>
    public enum GraphSymbolID
    {
        /// <summary>
        /// The four angle symbols have no arrow variants.
        /// </summary>
        AngleA = 0,
        AngleB = 1,
        AngleC = 2,
        AngleD = 3,
        Circle = 4,
        CircleLeftDownArrow = 5,
        CircleRightDownArrow = 6,
        CircleLeftUpArrow = 7,
        CircleRightUpArrow = 8,
        CircleFilled = 9,
        CircleFilledLeftDownArrow = 10,
        CircleFilledRightDownArrow = 11,
        CircleFilledLeftUpArrow = 12,
        CircleFilledRightUpArrow = 13,
        Comb = 14,
        CombLeftDownArrow = 15,
        CombRightDownArrow = 16,
        CombLeftUpArrow = 17,
        CombRightUpArrow = 18,
        /// <summary>
        /// Dot has no arrow variants, so Greater Than starts at 20.
        /// </summary>
        Dot = 19,
        GT = 20,
        GTLeftDownArrow = 21,
        GTRightDownArrow = 22,
        GTLeftUpArrow = 23,
        GTRightUpArrow = 24,
        LT = 25,
        LTLeftDownArrow = 26,
        LTRightDownArrow = 27,
        LTLeftUpArrow = 28,
        LTRightUpArrow = 29,
        M = 30,
        MLeftDownArrow = 31,
        MRightDownArrow = 32,
        MLeftUpArrow = 33,
        MRightUpArrow = 34,
        Square = 35,
        SquareLeftDownArrow = 36,
        SquareRightDownArrow = 37,
        SquareLeftUpArrow = 38,
        SquareRightUpArrow = 39,
        /// <summary>
        /// Filled square has no arrow variants, unlike the filled circle.
        /// </summary>
        SquareFilled = 40,
        StapleA = 41,
        StapleALeftDownArrow = 42,
        StapleARightDownArrow = 43,
        StapleALeftUpArrow = 44,
        StapleARightUpArrow = 45,
        StapleB = 46,
        StapleBLeftDownArrow = 47,
        StapleBRightDownArrow = 48,
        StapleBLeftUpArrow = 49,
        StapleBRightUpArrow = 50,
        Triangle = 51,
        TriangleLeftDownArrow = 52,
        TriangleRightDownArrow = 53,
        TriangleLeftUpArrow = 54,
        TriangleRightUpArrow = 55,
        X = 56,
        XLeftDownArrow = 57,
        XRightDownArrow = 58,
        XLeftUpArrow = 59,
        XRightUpArrow = 60,
        /// <summary>
        /// Highest value in the enumeration.
        /// </summary>
        QuestionMark = 61
    }
    #endregion

    /// <summary>
    /// Normal is 0, so a LineStyle field left at its default value is a normal line.
    /// </summary>
    public enum LineStyle
    {
        /// <summary>
        /// Линия
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Линия точками
        /// </summary>
        Dotted = 1,
        /// <summary>
        /// Линия пробелами
        /// </summary>
        Dashed = 2,
        /// <summary>
        /// Невидимая линия
        /// </summary>
        Invisible = 3
    }
}
