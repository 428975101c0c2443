namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Status of one signature by the document's action log. The codes are those gohubtest's
    /// UzRwcDocStatus fixes; the stage names Document.Convert maps a signature's change kind onto
    /// share them, paired as Canonicals2's UzRwcDocChangeKind pairs its codes. INVALID marks a
    /// signature that failed verification.
    /// </summary>
    public enum UzRwcDocStatus
    {
        None = 0,
        Project = 1,
        Accept = 2,
        Resend = 3,
        Arrive = 4,
        Review = 5,
        Uncredit = 6,
        Foreign = 7,
        Entered = 8,
        Exited = 9,

        DRAFT = None,
        ELECTRONIC = Project,
        SENT = Accept,
        COPY_OF_PAPER = Resend,
        ARCHIVE = Arrive,
        ERROR = Review,
        DELETED = Uncredit,
        PAPER = Foreign,
        PROCESSING = Entered,
        CLOSED = Exited,
        INVALID = -1,
    }
}
