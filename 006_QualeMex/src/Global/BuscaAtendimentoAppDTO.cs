/*
 * Lookup result for an Atendimento form: the cadastro id, Titulo, Descricao, Nome and Documento,
 * plus the per-question rows, all marked [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class BuscaAtendimentoAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdAtendimentoCadastro { get; set; }
        [CampoApp]
        public string Titulo { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Documento { get; set; }
        /// <summary>
        /// Each row repeats IdAtendimentoCadastro; the list is null until assigned.
        /// </summary>
        [CampoApp]
        public List<BuscaAtendimentoDetalheAppDTO> ListaBuscaAtendimentoDetalheApp { get; set; }
    }
}
