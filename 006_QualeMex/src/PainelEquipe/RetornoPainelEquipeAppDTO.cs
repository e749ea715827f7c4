/*
 * Holds a flat row that combines one user's header fields (name, role, phone, branch, image, date)
 * with a single Tipo, IdTipo, NomeTipo, Valor and Ordem detail. Its fields match
 * PainelEquipeAppDTO plus one PainelEquipeAppDetalheDTO.
 */
using System;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PainelEquipe
{
    public class RetornoPainelEquipeAppDTO : BaseDTO
    {
        /// <summary>
        /// None of these properties is marked with CampoApp.
        /// </summary>
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string Cargo { get; set; }
        public string Celular { get; set; }
        public string Filial { get; set; }
        public string Imagem { get; set; }
        public DateTime Data { get; set; }
        public int IdTipo { get; set; }
        public string Tipo { get; set; }
        public string NomeTipo { get; set; }
        public string Valor { get; set; }
        public int Ordem { get; set; }
    }
}
