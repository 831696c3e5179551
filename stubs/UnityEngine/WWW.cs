// Stand-in for the Unity engine: WWW and WWWForm; answers come from files in the folder GAME_SERVER_DIR names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		public Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { fields[fieldName] = i.ToString(); }
	}

	public class WWW : IDisposable
	{
		public string url, error;
		public WWWForm form;
		public byte[] bytes = new byte[0];
		/// <summary>
		/// Always true: the answer is read in the constructor, whereas Unity's WWW loads
		/// asynchronously and finishes later.
		/// </summary>
		public bool isDone { get { return true; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			this.form = form;
			string dir = Environment.GetEnvironmentVariable("GAME_SERVER_DIR");
			string file = url.Split('?')[0].TrimEnd('/');
			file = file.Substring(file.LastIndexOf('/') + 1);
			string path = string.IsNullOrEmpty(dir) || file == "" ? null : Path.Combine(dir, file);
			if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
			else error = "Could not resolve host: " + (Uri.TryCreate(url, UriKind.Absolute, out Uri u) ? u.Host : url);
		}
		public void Dispose() { }
	}
}
