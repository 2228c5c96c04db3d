/*
 * Callback contract receiving a result whose type must implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R result);
    }
}
