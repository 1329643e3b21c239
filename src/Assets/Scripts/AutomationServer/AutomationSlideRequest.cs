/*
 * Carries the fields of a slide request as plain properties. The slide handler reads Name, EndX
 * and EndY, and logs RenderInfo. Type is what GetRequestType returns and what the controller
 * dispatches on.
 */
using AutomationServer.Connections;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationSlideRequest : AutomationRequest
    {
        public AutomationSlideRequest()
        {}

        public float ItemX { get; set; }

        public float ItemY { get; set; }

        public float ItemZ { get; set; }

        public float StartX { get; set; }

        public float StartY { get; set; }

        public float StartZ { get; set; }

        public float EndX { get; set; }

        public float EndY { get; set; }

        public float EndZ { get; set; }

        public string RenderInfo { get; set; }

        public string Name { get; set; }

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
