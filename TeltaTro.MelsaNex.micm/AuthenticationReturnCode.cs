namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Result of asking an <see cref="IAuthenticationHandler"/> for credentials.
    /// </summary>
    /// <remarks>
    /// The handlers name the success and cancel results in two spellings each; both spellings
    /// are the same value.
    /// </remarks>
    public enum AuthenticationReturnCode
    {
        Success = 0,
        Sucess = Success,
        Cancelled = 1,
        UserCanceled = Cancelled,
        NoCredentialAvailable = 2,
        InvalidCredentials = 3,
        GeneralFailure = 4
    }
}
