/*
 * A contact value with its type id. IdTipoContatoEndereco lacks CampoApp, unlike the other two
 * members.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class ContatoDTO : BaseDTO
    {
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdTipoContato { get; set; }
        public int IdTipoContatoEndereco { get; set; }
    }
}
