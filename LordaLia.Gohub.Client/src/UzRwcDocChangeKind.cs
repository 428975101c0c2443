namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Kind of change a signature records; GohubSigner.Status maps the core's UzRwcDocStatus onto
    /// it. The codes are those of gohubtest's UzRwcDocStatus, which reads them back as numbers.
    /// </summary>
    public enum UzRwcDocChangeKind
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
    }
}
