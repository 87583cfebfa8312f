/*
 * Entry point: starts user statistics, prepares the tool environment, then returns the dispatched
 * command's result as the exit code.
 */
using DorreNix.UserStatistics;

namespace Solnoria.Tool
{
	class Program
	{
		static int Main(string[] args)
		{
			//用户统计初始化
			UserStatisticsFactory.Start (null);

			//初始化
			SolnoriaToolService service = new SolnoriaToolService ();
			service.Initialize ();

			//运行命令
			return service.Command_Execute (args);
		}
	}
}
