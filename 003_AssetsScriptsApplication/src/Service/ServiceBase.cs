/*
 * Gives every deriving service one static error field, which all of them share, because statics
 * are not per subclass.
 */
using Pcommon;

namespace Assets.Scripts.Application.Service
{
    public class ServiceBase
    {
        public static Pcommon.Error error;
    }
}
