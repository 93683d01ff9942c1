/*
 * Wraps a PowerPoint animation Effect, reading its information, parameters and timing once in the
 * constructor.
 */
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._03MyClass
{
	class AnimEffectParam
	{
		private Microsoft.Office.Interop.PowerPoint.Effect effect;
		private Microsoft.Office.Interop.PowerPoint.EffectInformation information;
		private Microsoft.Office.Interop.PowerPoint.EffectParameters parameters;
		private Microsoft.Office.Interop.PowerPoint.Timing timing; 

		public AnimEffectParam(Effect effect)
		{
			this.effect = effect;
			this.information = effect.EffectInformation;
			this.parameters = effect.EffectParameters;
			this.timing = effect.Timing;
		}

		/// <summary>
		/// Hands the wrapped effect's timing and the given effect's timing to
		/// AnimMethod.EnSameEffectTiming.
		/// </summary>
		public void SetTiming(Effect effect)
		{
			MiriRen._02BLL.AnimMethod.EnSameEffectTiming(this.effect.Timing, effect.Timing);
		}

		void T()
		{
			
		}

	}
}
