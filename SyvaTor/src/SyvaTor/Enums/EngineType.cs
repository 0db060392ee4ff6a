/*
 * Selects between two print engine kinds; LPPA and Dll are aliases of Lppa and QuaneTra.
 */
namespace SyvaTor.Enums
{
    public enum EngineType
    {
        Lppa = 0,
        QuaneTra = 1,
        LPPA = Lppa,
        Dll = QuaneTra,
    }
}
