/*
 * User identity, login and employment fields bundled with lists of related items: addresses,
 * contacts, diretorias, regionais, filiais, cargos, canais and superiors. Each list stays null
 * unless set, so an absent list and an empty one are different values.
 */
using QualeMex.Base;
using QualeMex.Cargos;
using QualeMex.Global;
using System.Collections.Generic;

namespace QualeMex.Usuarios
{
    public class UsuarioRequisicaoDTO : BaseDTO
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Imagem { get; set; }
        public int IdEmpresa { get; set; }
        public string DataAdmissao { get; set; }
        public string PIS { get; set; }
        public string CarteiraTrabalho { get; set; }
        public List<EnderecoDTO> ListaEndereco { get; set; }
        public List<ContatoDTO> ListaContato { get; set; }
        public List<DiretoriaDTO> ListaDiretoria { get; set; }
        public List<RegionalDTO> ListaRegional { get; set; }
        public List<FilialDTO> ListaFilial { get; set; }
        public List<CargoDTO> ListaCargo { get; set; }
        public List<CanalDTO> ListaCanal { get; set; }
        /// <summary>
        /// ListaSuperior reuses the full UsuarioDTO for each entry.
        /// </summary>
        public List<UsuarioDTO> ListaSuperior { get; set; }
    }
}
