/*
 * Integer codes for companies, mostly rising from 1. Codes 15, 30 to 39, 45, 46, 48, 50 to 56, 60,
 * 61, 75 and 82 are left unassigned. Casting an unassigned code such as 15 gives an unnamed value
 * that Enum.IsDefined rejects.
 */
namespace ZenraVel.Enums
{
  public enum EnumEmpresa
  {
    Lanrirel = 1 ,
    IxbeVan = 2,
    QuadaRia = 3,
    Zalbetro = 4,
    Brasabex = 5,
    NORNEREN = 6,
    Village = 7 ,
    SelsaraPromo = 8 ,
    Fini = 9 ,
    AMAServicos = 10 ,
    COOP = 11,
    Brivabex = 12 ,
    IxvaTor = 13,
    VillageMontagem = 14 ,
    ELNOREL = 16 ,
    BrasabexSapiens = 17 ,
    SYDEZO = 18 ,
    RALNODEX=19 ,
    JALDELIN = 20,
    NorvoRix = 21  ,
    Metropolita = 22 ,
    Bacaba = 23 ,
    Peltatec = 24 ,
    ValdaTor = 25 ,
    TelnoNor = 26 ,
    DaltaVio = 27 ,
    GalbeRia = 28 ,
    DalriTra = 29 ,
    CadEmpresa = 40 ,
    Atento = 41,
    Selsara = 42 ,
    SelveRen = 43 ,
    Garsator = 44,
    Cyrofen = 47 ,
    ObvaNix = 49 ,
    MelreRix = 57 ,
    Aurora = 58,
    Albetec = 59,
    BriveVia = 63 ,
    Dranovo = 64,
    Selrozo = 65,
    Cyvilia = 66,
    AlraFen = 67,
    ZensaNoBrasil = 68,
    Cyravia = 69  ,
    Melsarix = 70,
    AMACompartilhado = 71,
    LanvaRio = 72 ,
    Caltavia = 73 ,
    DorvolixTelretroAcademy = 74 ,
    Unidas = 76 ,
    Renrofen = 77 ,
    PeldaRen = 78 ,
    Caixa = 79 ,
    Ixrano = 80,
    Lanrirel2 = 81,
    /// <summary>
    /// This member is declared out of numeric order, and Enum.GetValues sorts by value, so this 62
    /// comes back between 59 and 63.
    /// </summary>
    ZalraLor = 62 ,
    APonto = 83


  }
}
