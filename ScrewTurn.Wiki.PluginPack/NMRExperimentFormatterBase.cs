/*
 * Init stores the host and the config string, then calls the subclass's ValidateConfig and throws
 * InvalidConfigurationException if it returns false.
 */
namespace ScrewTurn.Wiki.PluginPack
{
	public abstract class NMRExperimentFormatterBase
	{

		protected string config;
		protected ScrewTurn.Wiki.PluginFramework.IHost host;


		protected abstract bool ValidateConfig();

		public void Init(ScrewTurn.Wiki.PluginFramework.IHost host, string config)
		{
			this.host = host;
			this.config = config;
			if (!ValidateConfig()) throw new PluginFramework.InvalidConfigurationException();
		}

		public void Shutdown()
		{
		}

	}
}
