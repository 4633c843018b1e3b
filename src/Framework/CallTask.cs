/*
 * Abstract base whose InstanceTask returns true unless a subclass overrides it.
 */
namespace ObdaLin.Framework
{
	/// <summary>
	/// 调用模块
	/// </summary>
	public abstract class CallTask	
	{
        public virtual bool InstanceTask(string ts_no)
        {
            return true;
        }

	}
}
