/*
 * Names four click failures: invalid or unrecognized URI, age-gate failure, internal error.
 */
namespace ChartboostSDK {

public enum CBClickError {
    UriInvalid,
    UriUnrecognized,
    AgeGateFailure,
    Internal,
}

}
