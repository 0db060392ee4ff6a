/*
 * Enumerations used by print engine code for colour depth, variable data sources, label object
 * kinds, why a job ends or pauses, printer scope, print outcome, printer setting identifiers,
 * rotation and when a form is triggered.
 */
namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// Backed by short; each value equals its bit count.
    /// </summary>
    public enum BitsPerPixel : short
    {
        Bits1 = 1,
        Bits2 = 2,
        Bits4 = 4,
        Bits8 = 8,
        Bits16 = 16,
        Bits24 = 24,
    }

    public enum DataSourceType
    {
        Counter = 1,
        TableLookup = 2,
        Date = 3,
        Formula = 4,
        Free = 5,
        Form = 6,
        Database = 7,
    }

    public enum DocObjectType
    {
        Text = 1,
        BarCode = 2,
        Image = 3,
        Line = 4,
        Rectangle = 5,
        Ellipse = 6,
        Polygon = 7,
        Oblique = 8,
        RoundRect = 9,
        OleObject = 10,
        Polyline = 11,
    }

    public enum EndPrintingReason
    {
        EndOfJob = 1,
        Cancelled = 2,
        SystemFailure = 3,
    }

    /// <summary>
    /// AllPrinters equals the bitwise OR of the other two values, though the type is not marked
    /// Flags.
    /// </summary>
    public enum KindOfPrinters
    {
        InternalPrinters = 1,
        WindowsPrinters = 2,
        AllPrinters = 3,
    }

    /// <summary>
    /// No member uses the value 1.
    /// </summary>
    public enum PausedPrintingReason
    {
        GenericError = 0,
        NoPaper = 2,
        NoRibbon = 3,
        PortNotAvailable = 4,
        PrinterNotReady = 5,
        CommunicationError = 6,
        HeadLifted = 7,
    }

    /// <summary>
    /// Error is an alias of Failed, so the two compare equal.
    /// </summary>
    public enum PrintResult
    {
        Failed = 0,
        Success = 1,
        Canceled = 2,
        Error = Failed,
    }

    /// <summary>
    /// Setting identifiers numbered 1 to 24 in sequence.
    /// </summary>
    public enum PrinterSettings
    {
        VarFieldsOnly = 1,
        DirectThermal = 2,
        RibbonSaver = 3,
        PeelOff = 4,
        TearOff = 5,
        Rotate180 = 6,
        Mirror = 7,
        CheckPrinter = 8,
        OverlayInverted = 9,
        SuppressBackFeed = 10,
        Cutter = 11,
        CutFinalPiece = 12,
        PrintSpeed = 13,
        HeadTemperature = 14,
        PaperFeedMode = 15,
        BackFeedPos = 16,
        VerticalPos = 17,
        HorizontalPos = 18,
        FeedAfterPrint = 19,
        FeedBeforePrint = 20,
        CutPos = 21,
        InterCut = 22,
        CountryCode = 23,
        UseUnicode = 24,
    }

    /// <summary>
    /// Backed by short; the RotateN names are aliases of the quarter-turn names, counting 0 to 3 in
    /// steps of 90 degrees.
    /// </summary>
    public enum RotationType : short
    {
        NoRotation = 0,
        NinetyDegreesRight = 1,
        UpsideDown = 2,
        NinetyDegreesLeft = 3,
        Rotate0 = NoRotation,
        Rotate90 = NinetyDegreesRight,
        Rotate180 = UpsideDown,
        Rotate270 = NinetyDegreesLeft,
    }

    public enum TriggerFormType
    {
        Never = 1,
        ForEachSerie = 2,
        ForEachLabel = 3,
    }
}
