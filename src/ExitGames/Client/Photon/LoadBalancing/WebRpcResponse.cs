/*
 * Unpacks a WebRPC operation response into read-only properties. The constructor reads four
 * parameter codes once. Any missing value leaves its property null, or -1 for the return code, and
 * ToStringFull formats the stored values for logging.
 */
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon.LoadBalancing
{
    /// <summary>
    /// Represents the response of a WebRPC operation.
    /// </summary>
    public class WebRpcResponse
    {
        public WebRpcResponse(OperationResponse response)
        {
            object value;

            response.Parameters.TryGetValue(ParameterCode.UriPath, out value);
            this.Name = value as string;

            response.Parameters.TryGetValue(ParameterCode.WebRpcReturnCode, out value);
            // The return code arrives as a byte and is widened to int, so sent codes range 0 to
            // 255 and -1 means none was present.
            this.ReturnCode = value != null ? (int)(byte)value : -1;

            response.Parameters.TryGetValue(ParameterCode.WebRpcParameters, out value);
            this.Parameters = value as System.Collections.Generic.Dictionary<string, object>;

            response.Parameters.TryGetValue(ParameterCode.WebRpcReturnMessage, out value);
            this.DebugMessage = value as string;
        }

        public string Name { get; private set; }

        public int ReturnCode { get; private set; }

        public string DebugMessage { get; private set; }

        public System.Collections.Generic.Dictionary<string, object> Parameters { get; private set; }

        public string ToStringFull()
        {
            return string.Format("{0}={2}: {1} \"{3}\"", this.Name, SupportClass.DictionaryToString(this.Parameters), this.ReturnCode, this.DebugMessage);
        }
    }
}
