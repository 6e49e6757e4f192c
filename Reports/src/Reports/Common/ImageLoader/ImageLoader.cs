/*
 * Downloads a URI with HttpClient and returns the bytes or a failure message as a Result instead
 * of throwing. A success status is not enough: the Content-Type media type must contain "image",
 * and a missing header counts as not an image. Other statuses become a message such as "404
 * NotFound". Request errors, timeouts and InvalidOperationException also become failures, and any
 * other exception propagates.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using CSharpFunctionalExtensions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader
{
    internal static class ImageLoader
    {
        public static async Task<Result<byte[]>> LoadImage(Uri uri)
        {
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.GetAsync(uri))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        if (!(response.Content.Headers.ContentType?.MediaType?.Contains("image") ?? false))
                        {
                            return Result.Fail<byte[]>("downloaded content isn't image");
                        }
                        
                        return Result.Ok<byte[]>(await response.Content.ReadAsByteArrayAsync());
                    }
                    
                    var code = response.StatusCode;
                    return Result.Fail<byte[]>($"{((int)code)} {code}");
                }
            }
            catch (HttpRequestException exception)
            {
                // The inner exception's message is preferred because it usually holds the
                // network-level cause.
                return Result.Fail<byte[]>(
                    exception.InnerException is null
                        ? exception.Message
                        : exception.InnerException.Message);
            }
            catch (Exception exception) when (exception is TaskCanceledException || exception is InvalidOperationException)
            {
                return Result.Fail<byte[]>(exception.Message);
            }
        }
    }
}
