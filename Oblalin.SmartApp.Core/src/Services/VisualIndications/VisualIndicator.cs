/*
 * Forwards visual indication requests to a sound processor that supports them. The processor is
 * given once through the constructor, and each pattern request is passed straight to it.
 */
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.VisualIndications
{
	internal class VisualIndicator : IVisualIndicator
	{
		private readonly ISupportsVisualIndications soundProcessorSupportingVisualIndications;

		public VisualIndicator(ISupportsVisualIndications soundProcessorSupportingVisualIndications)
		{
			this.soundProcessorSupportingVisualIndications = soundProcessorSupportingVisualIndications;
		}

		public void IndicatePattern(VisualIndication visualIndication)
		{
			soundProcessorSupportingVisualIndications.IndicatePattern(visualIndication);
		}
	}
}
