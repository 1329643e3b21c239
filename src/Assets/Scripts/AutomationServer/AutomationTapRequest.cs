/*
 * Plain properties of a tap request. The tap handler matches Name against raycast hits at the
 * mapped X, Y and Z, and its fallbacks compare X and Y with world positions.
 */
using AutomationServer.Connections;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationTapRequest : AutomationRequest
    {
        public AutomationTapRequest()
        {
            
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        public string RenderInfo { get; set; }

        public string Name { get; set; }

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
