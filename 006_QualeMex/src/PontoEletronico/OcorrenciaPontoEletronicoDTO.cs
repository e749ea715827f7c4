/*
 * Describes an occurrence with a GUID, a file name, an image and an observation, tied to a user
 * and a company. Only Imagem and Observacao are marked with CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class OcorrenciaPontoEletronicoDTO : BaseDTO
    {
        public string GUID { get; set; }
        public string NomeArquivo { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        /// <summary>
        /// Nullable, so an occurrence can carry no type.
        /// </summary>
        public int? IdTipoOcorrencia { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
    }
}
