/*
 * Sends log entries either to the offline transport or to the online back end, chosen by the
 * configured working mode when the entry is sent. The two shorter Log overloads name the source
 * from the calling method on the stack and forward to the four-argument Log. That overload appends
 * the exception message, builds a LoggingInfoViewModel with a UTC time stamp and client info, and
 * sends it on a worker task. Every step catches and discards errors, so callers get no signal that
 * logging failed.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using ZalroVan.Configurations;
using ZalroVan.NavTracker;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Auxiliary
{
	internal class Logger
	{
		/// <summary>
		/// Stored as its integer value in LoggingInfoViewModel.Type, so Information is 0, Warning 1
		/// and Error 2.
		/// </summary>
		public enum LoggingType
		{
			Information,
			Warning,
			Error
		}

		public static void Log(LoggingType type, string source, string message, Exception exception = null)
		{
			try
			{
				// Sending runs on a worker thread and every failure is swallowed, so logging never
				// blocks or throws into the caller.
				Task.Factory.StartNew(() =>
										  {
											  try
											  {
												  // MakeLoggingInfo returns null on failure; the null
												  // reference then raised is caught by the empty catch
												  // block.
												  var loggingData = MakeLoggingInfo(type, source,
													  exception != null
														  ? message + "; Exception message: " + exception.Message
														  : message, GetStackTrace(exception));
												  // The mode is read when the task runs, not when Log
												  // is called.
												  if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
												  {
													  // The offline transport gets the type and source as
													  // separate arguments as well as the built message,
													  // which already contains the source prefix.
													  OfflineTransportManager.Instance.CurrentTransport.Log(type, source,
														  loggingData.Message, loggingData.StackTrace);
												  }
												  else
												  {
													  OnlineTransportManager.Instance.CurrentTransport.LogData(loggingData);
												  }
											  }
											  catch
											  {
											  }
										  });
			}
			catch (Exception)
			{
			}
		}

		public static void Log(LoggingType type, string message, Exception exception = null)
		{
			try
			{
				string callerName = "[Unknown source]";

				StackTrace trace = new StackTrace();
				// Frame 1 is the method that called Log, and it supplies the source name.
				if (1 < trace.FrameCount)
				{
					string methodName = trace.GetFrame(1).GetMethod().Name;
					string typeName = null != trace.GetFrame(1).GetMethod().DeclaringType
										  ? trace.GetFrame(1).GetMethod().DeclaringType.Name
										  : "<unknown_type>";

					callerName = "[" + typeName + "." + methodName + "]";
				}

				Log(type, callerName, message, exception);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// With an empty message, an exception whose message is "boom" is logged as "; Exception
		/// message: boom" after the source.
		/// </summary>
		public static void Log(LoggingType type, Exception exception = null)
		{
			try
			{
				string callerName = "[Unknown source]";

				StackTrace trace = new StackTrace();
				if (1 < trace.FrameCount)
				{
					string methodName = trace.GetFrame(1).GetMethod().Name;
					string typeName = null != trace.GetFrame(1).GetMethod().DeclaringType
										  ? trace.GetFrame(1).GetMethod().DeclaringType.Name
										  : "<unknown_type>";

					callerName = "[" + typeName + "." + methodName + "]";
				}

				Log(type, callerName, string.Empty, exception);
			}
			catch (Exception)
			{
			}
		}

		static private string GetStackTrace(Exception exception)
		{
			if (exception == null)
				return string.Empty;

			// If StackTrace is null, string concatenation treats it as empty, so the inner parts
			// are still appended.
			string trace = exception.StackTrace;

			// Each inner exception's message and stack trace is appended, outermost first.
			for (Exception innerException = exception.InnerException;
				innerException != null;
				innerException = innerException.InnerException)
				trace += "\nException message: " + innerException.Message + "\n\n" + innerException.StackTrace;

			return trace;
		}

		private static LoggingInfoViewModel MakeLoggingInfo(LoggingType type, string source, string message, string stackTrace)
		{
			try
			{
				// For example, source "[Foo.Bar]" and message "x" give "Source: [Foo.Bar];
				// Message: x".
				string newMessage = "Source: " + source + "; Message: " + message;
				LoggingInfoViewModel logData = new LoggingInfoViewModel
												   {
													   Type = (int)type,
													   ClientInfo = ClientDataManager.ClientInfo,
													   TimeStamp = DateTime.UtcNow,
													   Message = newMessage,
													   StackTrace = stackTrace
												   };
				return logData;
			}
			catch (Exception)
			{
				// Any exception while building the entry, such as one from reading
				// ClientDataManager.ClientInfo, yields null.
				return null;
			}
		}
	} // end class
}
