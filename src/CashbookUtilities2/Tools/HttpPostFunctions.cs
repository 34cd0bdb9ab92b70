/*
 * Sends a JSON string as the body of an HTTP POST and waits for the response without reading it,
 * letting any error reach the caller.
 */
using System.IO;
using System.Net;

namespace CashbookUtilities2.Tools;

public static class HttpPostFunctions
{
    public static void PostJson(this string url, string json)
    {
        var httpWebRequest = WebRequest.Create(url);
        httpWebRequest.ContentType = "application/json";
        httpWebRequest.Method = "POST";

        using StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
        streamWriter.Write(json);
        streamWriter.Flush();
        streamWriter.Close();

        httpWebRequest.GetResponse();
    }
}
