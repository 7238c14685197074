/*
 * Shared success or failure result code, and the selectable service environments.
 */
namespace LightboxCore
{
    public enum ErrorCode { Succeded, Failed }

    public enum ServiceEnvironment { Production, Staging, QA, Development }
}
