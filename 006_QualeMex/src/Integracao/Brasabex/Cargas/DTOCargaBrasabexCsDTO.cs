/*
 * Declares plain data holders for loaded records, with no behaviour of their own. The classes come
 * in two sets. Those with Sapiens in the name keep every field as a string under short code names.
 * The others use readable names and typed fields such as int and decimal. Both sets cover
 * customers, payment terms with instalments, products with origin and family, price tables with
 * validity, and users with their customers and superiors. Nothing here converts between the sets,
 * so text such as QtdPar or datCad must be turned into numbers or dates outside these classes.
 */
using QualeMex.Base;

namespace QualeMex.Integracao.Brasabex.Cargas
{
    /// <summary>
    /// A single string wrapper; unlike every other class here it does not derive from BaseDTO.
    /// </summary>
    public class CargaXML
    {
        public string Envelope { get; set; }
    }

    /// <summary>
    /// Codigo is an int, so a code that arrives as text, like codCli in ClienteBrasabexSapiensDTO,
    /// must be parsed before it fits here; an unset Codigo reads as 0.
    /// </summary>
    public class ClienteBrasabexDTO : BaseDTO
    {
        public int Codigo { get; set; }
        public string NomeFantasia { get; set; }
        public string RazaoSocial { get; set; }
        public string CgcCnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string GUID { get; set; }
    }

    /// <summary>
    /// One instalment row of a payment term; CodCpg has the same name as in
    /// CondicaoPagtoBrasabexSapiensDTO, and SeqIcp and DiaPar are kept as text.
    /// </summary>
    public class CondicaoPagtoParcelasBrasabexSapiensDTO : BaseDTO
    {
        public string CodCpg { get; set; }
        public string SeqIcp { get; set; }
        public string QtdPar { get; set; }
        public string DiaPar { get; set; }
    }

    /// <summary>
    /// QtdPar is text, unlike the numeric fields on the internal payment-term shape,
    /// CondicaoPagtoBrasabexDTO.
    /// </summary>
    public class CondicaoPagtoBrasabexSapiensDTO : BaseDTO
    {
        public string CodCpg { get; set; }
        public string DesCpg { get; set; }
        public string AbrCpg { get; set; }
        public string QtdPar { get; set; }
        public string CodTpr { get; set; }
        public string AplCpg { get; set; }
    }

    /// <summary>
    /// Desconto is a non-nullable decimal, so a term with no discount set reads as 0 rather than
    /// missing.
    /// </summary>
    public class CondicaoPagtoBrasabexDTO : BaseDTO
    {
        public string CondicaoPagto { get; set; }
        public string Descricao { get; set; }
        public decimal Desconto { get; set; }
        public string TipoPagamento { get; set; }
        public string TabelaEspecifica { get; set; }
    }

    /// <summary>
    /// datCad is a string, so the registration date keeps whatever format it was given in.
    /// </summary>
    public class ClienteBrasabexSapiensDTO : BaseDTO
    {
        public string codCli { get; set; }
        public string nomCli { get; set; }
        public string apeCli { get; set; }
        public string insEst { get; set; }
        public string insMun { get; set; }
        public string cgcCpf { get; set; }
        public string endCli { get; set; }
        public string cplEnd { get; set; }
        public string cepCli { get; set; }
        public string baiCli { get; set; }
        public string cidCli { get; set; }
        public string sigUfs { get; set; }
        public string datCad { get; set; }
    }

    /// <summary>
    /// codFam and codOri hold codes with the same names as FamiliaBrasabexSapiensDTO.CodFam and
    /// OrigemProdutoBrasabexSapiensDTO.CodOri; nothing in these classes checks that they match.
    /// </summary>
    public class ProdutoBrasabexSapiensDTO : BaseDTO
    {
        public string codPro { get; set; }
        public string desPro { get; set; }
        public string codFam { get; set; }
        public string codOri { get; set; }
    }

    /// <summary>
    /// CodProduto is an int while codPro in ProdutoBrasabexSapiensDTO is text, so a code with
    /// letters or leading zeros cannot be held here as it is.
    /// </summary>
    public class ProdutoTabelaPrecoBrasabexDTO : BaseDTO
    {
        public string CodTabPreco { get; set; }
        public int CodProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }

    public class OrigemProdutoBrasabexSapiensDTO : BaseDTO
    {
        public string CodOri { get; set; }
        public string DesOri { get; set; }
    }

    public class FamiliaBrasabexSapiensDTO : BaseDTO
    {
        public string CodFam { get; set; }
        public string DesFam { get; set; }
        public string CodOri { get; set; }
    }

    /// <summary>
    /// Pairs one codRep with one codCli, so a representative with several customers needs one
    /// instance per customer.
    /// </summary>
    public class UsuarioClienteBrasabexSapiensDTO : BaseDTO
    {
        public string codRep { get; set; }
        public string codCli { get; set; }
    }

    public class UsuarioSuperiorBrasabexSapiensDTO : BaseDTO
    {
        public string codRep { get; set; }
        public string repSup { get; set; }
    }

    /// <summary>
    /// Every field, including QtdMax, PreBas and PerDsc, is text; CodTpr carries the same code name
    /// as in TabelaPrecoBrasabexSapiensDTO.
    /// </summary>
    public class ValidadeProdutoBrasabexSapiensDTO : BaseDTO
    {
        public string CodTpr { get; set; }
        public string CodPro { get; set; }
        public string QtdMax { get; set; }
        public string PreBas { get; set; }
        public string PerDsc { get; set; }
    }

    public class ValidadeBrasabexSapiensDTO : BaseDTO
    {
        public string CodTpr { get; set; }
        public string datFim { get; set; }
        public string datIni { get; set; }
    }

    public class TabelaPrecoBrasabexSapiensDTO : BaseDTO
    {
        public string CodTpr { get; set; }
        public string DesTpr { get; set; }
    }

    /// <summary>
    /// QtdMin and QtdMax are decimals here, while QtdMax in ValidadeProdutoBrasabexSapiensDTO is
    /// text.
    /// </summary>
    public class TabelaPrecoBrasabexDTO : BaseDTO
    {
        public string CodFilial { get; set; }
        public string CodTabPreco { get; set; }
        public string Descricao { get; set; }
        public decimal QtdMin { get; set; }
        public decimal QtdMax { get; set; }
    }

    /// <summary>
    /// CodigoUsuario and CodigoRepresentanteCliente are ints while CodigoCliente is a string, so
    /// only the customer code can keep non-numeric text.
    /// </summary>
    public class UsuarioClienteBrasabexDTO : BaseDTO
    {
        public int CodigoUsuario { get; set; }
        public string NomeUsuario { get; set; }
        public string TipoUsuario { get; set; }
        public string CodigoCliente { get; set; }
        public string TipoCliente { get; set; }
        public int CodigoRepresentanteCliente { get; set; }
    }

    public class UsuarioBrasabexSapiensDTO : BaseDTO
    {
        public string codRep { get; set; }
        public string nomRep { get; set; }
        public string cgcCpf { get; set; }
        public string endRep { get; set; }
        public string cplEnd { get; set; }
        public string cepRep { get; set; }
        public string baiRep { get; set; }
        public string cidRep { get; set; }
        public string sigUfs { get; set; }
    }

    /// <summary>
    /// CodigoSuperior is a non-nullable int, so a user with no superior reads as 0, while
    /// NomeSuperior and CargoSuperior stay null.
    /// </summary>
    public class UsuarioBrasabexDTO : BaseDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string CgcCnpj { get; set; }
        public string Cargo { get; set; }
        public string TipoContrato { get; set; }
        public string CodFilial { get; set; }
        public int CodigoSuperior { get; set; }
        public string NomeSuperior { get; set; }
        public string CargoSuperior { get; set; }
    }

    public class ProdutoBrasabexDTO : BaseDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Imagem { get; set; }
        public string CodigoBarra { get; set; }
        public decimal Peso { get; set; }
        public string TipoUnidade { get; set; }
        public string CodigoCategoria { get; set; }
        public string Categoria { get; set; }
        public string CodigoSubCategoria { get; set; }
        public string SubCategoria { get; set; }
    }
}
