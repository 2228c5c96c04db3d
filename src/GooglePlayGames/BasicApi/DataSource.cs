using System.Linq;
 
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Used to determine where data is to be loaded from. This is used for all
	/// achievement / leaderboards / events calls to determine whether to fetch the
	/// data from the network or to use a cached version of the data if one is available.
	/// </summary>
	public enum DataSource 
	{
		/// <summary>
		/// Read the cache only, fallback to the network if the cache does not exist.
		/// </summary>
		ReadCacheOrNetwork = 0,

		/// <summary>
		/// Read only from the network, ignore the cache.
		/// </summary>
		ReadNetworkOnly = 1,

    }
}
