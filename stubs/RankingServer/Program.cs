// Stand-in for the game's ranking server: a console program on 127.0.0.1 that keeps players in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace RankingServer
{
	public static class Program
	{
		static readonly object Gate = new object();
		static readonly Dictionary<string, int[]> Players = new Dictionary<string, int[]>();
		static int nextId;

		public static HttpListener Start(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(async () =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context = await listener.GetContextAsync();
					_ = Task.Run(() => Serve(context));
				}
			});
			return listener;
		}

		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			Start(port);
			Console.WriteLine("ranking server on 127.0.0.1:" + port);
			Thread.Sleep(Timeout.Infinite);
		}

		static void Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			var form = HttpUtility.ParseQueryString(body);
			List<Dictionary<string, string>> answer = new List<Dictionary<string, string>>();
			lock (Gate)
			{
				if (path.EndsWith("player_entry.php"))
				{
					string id = (++nextId).ToString();
					Players[id] = new int[3];
					answer.Add(Row("USERID", id));
				}
				else if (path.EndsWith("player_data.php"))
				{
					string id = form["id"] ?? "";
					int[] scores = { Number(form["easy"]), Number(form["normal"]), Number(form["hard"]) };
					Players[id] = scores;
					for (int level = 0; level < 3; level++)
					{
						int rank = 1 + Players.Count(p => p.Key != id && p.Value[level] > scores[level]);
						answer.Add(Row("RANK", rank.ToString()));
					}
				}
				else if (path.EndsWith("ranking_data.php"))
				{
					for (int level = 0; level < 3; level++)
					{
						List<int> best = Players.Values.Select(s => s[level]).OrderByDescending(s => s).Take(10).ToList();
						for (int i = 0; i < 10; i++)
						{
							answer.Add(Row("SCORE", i < best.Count ? best[i].ToString() : "0"));
						}
					}
				}
				else
				{
					answer = null;
				}
			}
			context.Response.StatusCode = answer == null ? 404 : 200;
			context.Response.ContentType = "application/json";
			context.Response.Close(answer == null ? new byte[0] : JsonSerializer.SerializeToUtf8Bytes(answer), false);
		}

		static int Number(string text)
		{
			return int.TryParse(text, out int value) ? value : 0;
		}

		static Dictionary<string, string> Row(string key, string value)
		{
			return new Dictionary<string, string> { { key, value } };
		}
	}
}
