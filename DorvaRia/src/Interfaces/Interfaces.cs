using DorvaRia.Enums;

namespace DorvaRia.Interfaces
{
	/// <summary>
	/// Ce que les zones, blocs et actions lisent du Miner qui les porte
	/// </summary>
	public interface IMiner
	{
		MapTypes MapType { get; }
		int CountryCode { get; }
		string SData { get; }
		int NData { get; }
	}

	/// <summary>
	/// Lanceur du Miner : reçoit les données prêtes à chaque bloc actif
	/// </summary>
	public interface IMinerCallback
	{
		void OnDataReady(ref bool cancel);
	}
}
