/*
 * Holds one user and client row with text check-in and check-out values and a nested list of
 * SelectPerformanceUsuarioDetalheClienteDTO; its unmarked Titulo and Indicador match the nested
 * type's marked fields.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region SelectPerformanceUsuarioDetalheDTO
    public class SelectPerformanceUsuarioDetalheDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string Cliente { get; set; }

        /// <summary>
        /// CheckIn and CheckOut are strings, so any time arithmetic needs parsing first; the list
        /// below stays null until assigned.
        /// </summary>
        [CampoApp]
        public string CheckIn { get; set; }

        [CampoApp]
        public string CheckOut { get; set; }

        public string Titulo { get; set; }

        public string Indicador { get; set; }

        [CampoApp]
        public virtual List<SelectPerformanceUsuarioDetalheClienteDTO> ListaSelectPerformanceUsuarioDetalheClienteDTO { get; set; }
        #endregion Propriedades
    }
    #endregion SelectPerformanceUsuarioDetalheDTO
}
