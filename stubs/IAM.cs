// Stands in for the in-app message service: no message is shown here, so none has asked for a link.
public static class IAM
{
    /// <summary>
    /// The message that asked for the current link; null while none has.
    /// </summary>
    public static string lastRequestor;
}
