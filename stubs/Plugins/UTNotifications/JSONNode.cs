// Stand-in for the JSON node that UTNotifications ships: parses a JSON text, handing on to
// Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace UTNotifications
{
    public class JSONNode
    {
        public JSONNode(JToken token)
        {
            Token = token;
        }

        public JToken Token { get; private set; }

        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JToken.Parse(aJSON));
        }
    }
}
