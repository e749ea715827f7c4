/*
 * Declares the data shapes for sending orders and reading their status, with no behaviour. An
 * order appears in three forms: a header with its item list, a header alone with a separate item
 * class, and a flat row holding the header and one item together. These copies share field names
 * and preset values: EmpCod "090", PedTipPro 9 and, on items, CorCod and TamCod "000". A change to
 * one form must be matched in the others. A further group uses lower-case codes and ints for a
 * batch wrapper, and two classes carry login data.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.Integracao.Brasabex
{
    /// <summary>
    /// Holds login data together with TokenApi, while InsertAutenticacaoBrasabexDTO carries only
    /// Usuario and Senha.
    /// </summary>
    public class AutenticacaoBrasabexDTO
    {
        public int Codigo { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Nome { get; set; }
        public string TokenApi { get; set; }
    }

    public class InsertAutenticacaoBrasabexDTO
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }

    /// <summary>
    /// Batch wrapper. ListaPedido is null until assigned, and the ignore and insert-only flags are
    /// strings rather than bools, so their accepted values depend on whoever fills them.
    /// </summary>
    public class InsertCapaPedidoBrasabexSapiensDTO
    {
        public List<InsertPedidoBrasabexSapiensDTO> ListaPedido { get; set; }
        public string ignorarErrosPedidos { get; set; }
        public string sigInt { get; set; }
        public string ignorarErrosItens { get; set; }
        public string inserirApenasPedidoCompleto { get; set; }
        public string ignorarErrosParcela { get; set; }
        public string IgnorarPedidoBloqueado { get; set; }
    }

    /// <summary>
    /// Order header with its items; ListaInsertPedidoItemBrasabex starts as null. EmpCod "090",
    /// PedTipPro 9 and an empty PedObsTab are applied unless overwritten.
    /// </summary>
    public class InsertPedidoBrasabexDTO
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        public string EntGuid { get; set; }
        public string EmpCod { get; set; } = "090";
        public string CpgCod { get; set; }
        public DateTime PedDatEmi { get; set; }
        public DateTime PedDatEnt { get; set; }
        public string PedObs { get; set; }
        public string PedRepCod { get; set; }
        public string PedUsrIns { get; set; }
        public string TipPedCod { get; set; }
        public string TprCod { get; set; }
        /// <summary>
        /// PedVlrAnt and PedNfeSeq are ints and read as 0 when not set.
        /// </summary>
        public int PedVlrAnt { get; set; }
        public int PedNfeSeq { get; set; }
        public int PedTipPro { get; set; } = 9;
        public string PedObsTab { get; set; } = "";
        public List<InsertPedidoItemBrasabexDTO> ListaInsertPedidoItemBrasabex { get; set; }
    }

    /// <summary>
    /// Same header fields as InsertPedidoBrasabexDTO without the item list, so it can be sent as the
    /// header payload alone; keep both classes' defaults in step.
    /// </summary>
    public class InsertPedidoBrasabexRequisicaoDTO
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        public string EntGuid { get; set; }
        public string EmpCod { get; set; } = "090";
        public string CpgCod { get; set; }
        public DateTime PedDatEmi { get; set; }
        public DateTime PedDatEnt { get; set; }
        public string PedObs { get; set; }
        public string PedRepCod { get; set; }
        public string PedUsrIns { get; set; }
        public string TipPedCod { get; set; }
        public string TprCod { get; set; }
        public int PedVlrAnt { get; set; }
        public int PedNfeSeq { get; set; }
        public int PedTipPro { get; set; } = 9;
        public string PedObsTab { get; set; } = "";
    }

    /// <summary>
    /// All fields are text except sitIpd, which is an int, so dates such as datEnt and datGer keep
    /// the format they are given.
    /// </summary>
    public class InsertPedidoProdutoBrasabexSapiensDTO
    {
        public string opeExe { get; set; }
        public string pedPrv { get; set; }
        public string resEst { get; set; }
        public string qtdPed { get; set; }
        public string uniMed { get; set; }
        public string preFix { get; set; }
        public string datEnt { get; set; }
        public string datAne { get; set; }
        public string datPoc { get; set; }
        public int sitIpd { get; set; }
        public string gerNec { get; set; }
        public string gerCga { get; set; }
        public string resMan { get; set; }
        public string indAed { get; set; }
        public string datGer { get; set; }
        public string cmpKit { get; set; }
    }

    /// <summary>
    /// Codes such as codEmp, codCli and codCpg are ints here. The customer is also given as
    /// cnpjCliente, a string that keeps leading zeros an int would drop. datEmi is text.
    /// </summary>
    public class InsertPedidoBrasabexSapiensDTO
    {
        public int codEmp { get; set; }
        public int codFil { get; set; }
        public int numPed { get; set; }
        public string datEmi { get; set; }
        public int codCli { get; set; }
        public string cnpjCliente { get; set; }
        public int catCli { get; set; }
        public int codRep { get; set; }
        public int codCpg { get; set; }
        public int pgtAnt { get; set; }
        public int cifFob { get; set; }
        public int temPar { get; set; }
        public int pedBlo { get; set; }
        public int indSig { get; set; }
        public int acePar { get; set; }
    }

    public class InsertPedidoItemBrasabexDTO
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        /// <summary>
        /// PedItm numbers the item inside the order named by PedGuid; nothing here keeps those
        /// numbers unique.
        /// </summary>
        public int PedItm { get; set; }
        public string ProCod { get; set; }
        /// <summary>
        /// PedItmDes, PedItmVlrDes and PedProVlr are decimals and read as 0 when not set.
        /// </summary>
        public decimal PedItmDes { get; set; }
        public decimal PedItmVlrDes { get; set; }
        public decimal PedProVlr { get; set; }
        public string EmpCod { get; set; } = "090";
        /// <summary>
        /// PedQtdTot is an int, so quantities are whole numbers in this shape.
        /// </summary>
        public int PedQtdTot { get; set; }
        public string PedIteTprCod { get; set; }
        public string CorCod { get; set; } = "000";
        public string TamCod { get; set; } = "000";
        public int PedTipPro { get; set; } = 9;
    }

    /// <summary>
    /// Mirrors InsertPedidoItemBrasabexDTO field for field, so a change to one needs the same change
    /// in the other.
    /// </summary>
    public class InsertPedidoItemBrasabexRequisicaoDTO
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        public int PedItm { get; set; }
        public string ProCod { get; set; }
        public decimal PedItmDes { get; set; }
        public decimal PedItmVlrDes { get; set; }
        public decimal PedProVlr { get; set; }
        public string EmpCod { get; set; } = "090";
        public int PedQtdTot { get; set; }
        public string PedIteTprCod { get; set; }
        public string CorCod { get; set; } = "000";
        public string TamCod { get; set; } = "000";
        public int PedTipPro { get; set; } = 9;
    }

    /// <summary>
    /// Names an order by FilCod, PedGuid and EmpCod, the same three fields and the same EmpCod
    /// default as the order header.
    /// </summary>
    public class InsertStatusPedidoBrasabexDTO
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        public string EmpCod { get; set; } = "090";
    }

    public class MessagesStatusBrasabexDTO
    {
        public string Id { get; set; }
        /// <summary>
        /// Type is an int code whose values are not defined here; Id is text.
        /// </summary>
        public int Type { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Flat row merging the header fields of InsertPedidoBrasabexDTO with the item fields of
    /// InsertPedidoItemBrasabexDTO. An order with three items takes three rows that repeat the
    /// header, and there is one EmpCod and one PedTipPro for both parts.
    /// </summary>
    public class SelectPedidoIntegracaoBrasabex
    {
        public string FilCod { get; set; }
        public string PedGuid { get; set; }
        public string EntGuid { get; set; }
        public string EmpCod { get; set; } = "090";
        public string CpgCod { get; set; }
        public DateTime PedDatEmi { get; set; }
        public DateTime PedDatEnt { get; set; }
        public string PedObs { get; set; }
        public string PedRepCod { get; set; }
        public string PedUsrIns { get; set; }
        public string TipPedCod { get; set; }
        public string TprCod { get; set; }
        public int PedVlrAnt { get; set; }
        public int PedNfeSeq { get; set; }
        public int PedTipPro { get; set; } = 9;
        public string PedObsTab { get; set; } = "";
        public int PedItm { get; set; }
        public string ProCod { get; set; }
        public decimal PedItmDes { get; set; }
        public decimal PedItmVlrDes { get; set; }
        public decimal PedProVlr { get; set; }
        public string CorCod { get; set; } = "000";
        public string TamCod { get; set; } = "000";
        public int PedQtdTot { get; set; }
        public string PedIteTprCod { get; set; }
    }

    /// <summary>
    /// Concluido, CarrIDERP and Messages describe one status reply; Messages is null unless
    /// assigned, so reading it needs a null check.
    /// </summary>
    public class SelectStatusPedidoBrasabexDTO
    {
        public bool Concluido { get; set; }
        public int CarrIDERP { get; set; }
        public List<MessagesStatusBrasabexDTO> Messages { get; set; }
    }


}
