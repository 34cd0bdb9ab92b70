/*
 * Carries either a value or an error from an operation: Success stores the value, while Failure
 * sets the error flag and keeps the exception's message. ErrorHandling shows such errors to the
 * user in message boxes.
 */
using System;
using System.Windows.Forms;

namespace landanix.Tools.FunctionObjects
{
	public class TError
	{
		public bool ErrorOccured { get; set; }
		public string ErrorDescription { get; set; } = "";
	}

	public class TResult<T>
	{
		public T Value { get; set; }
		/// <summary>
		/// Every result has an Error object, which reports no error until Failure sets it.
		/// </summary>
		public TError Error { get; } = new TError();

		public static TResult<T> Success(T value) => new TResult<T> { Value = value };

		public static TResult<T> Failure(Exception exception)
		{
			var result = new TResult<T>();
			result.Error.ErrorOccured = true;
			result.Error.ErrorDescription = exception.Message;
			return result;
		}
	}

	public static class ErrorHandling
	{
		public static void HandleErrorDefault(TError error)
		{
			MessageBox.Show($"Error occured: {error.ErrorDescription}", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void HandleErrorCreateBatchPermissions(string message)
		{
			MessageBox.Show($"Could not create the batch permissions: {message}", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
