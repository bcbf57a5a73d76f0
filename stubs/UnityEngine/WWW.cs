// Plain stand-in for the Unity engine's WWW (not the engine rebuilt; no rendering): a real HTTP request
// (System.Net.HttpWebRequest) sent in the background; a coroutine yielding it waits until it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public sealed class WWW : IDisposable, IWait
	{
		HttpWebRequest _request;
		string _text, _error;
		volatile bool _done;

		// POST when postData is given (else GET), with the given headers.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				_request = (HttpWebRequest)WebRequest.Create(url);
				_request.Method = postData == null ? "GET" : "POST";
				if (headers != null)
				{
					foreach (var header in headers)
					{
						if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) _request.ContentType = header.Value;
						else _request.Headers[header.Key] = header.Value;
					}
				}
			}
			catch (Exception e)
			{
				_error = e.Message;
				_done = true;
				return;
			}
			ThreadPool.QueueUserWorkItem(state => Send(postData));
		}

		public bool isDone { get { return _done; } }

		// The response body ("" until done).
		public string text { get { return _done ? _text ?? "" : ""; } }

		// null on success; "<status code> <reason>" for an HTTP error status (e.g. "500 Internal Server Error"); the
		// failure's message when no response came.
		public string error { get { return _done ? _error : null; } }

		bool IWait.Wait(bool first)
		{
			return !_done;
		}

		void Send(byte[] postData)
		{
			try
			{
				if (postData != null)
				{
					_request.ContentLength = postData.Length;
					using (var stream = _request.GetRequestStream()) stream.Write(postData, 0, postData.Length);
				}
				using (var response = (HttpWebResponse)_request.GetResponse()) Read(response);
			}
			catch (WebException e)
			{
				var response = e.Response as HttpWebResponse;
				if (response == null) _error = e.Message;
				else using (response) Read(response);
			}
			catch (Exception e)
			{
				_error = e.Message;
			}
			finally
			{
				_done = true;
			}
		}

		void Read(HttpWebResponse response)
		{
			var code = (int)response.StatusCode;
			if (code >= 400) _error = (code + " " + response.StatusDescription).Trim();
			using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) _text = reader.ReadToEnd();
		}

		public void Dispose()
		{
			if (!_done && _request != null) _request.Abort();
		}
	}
}
