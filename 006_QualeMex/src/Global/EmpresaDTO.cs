/*
 * Groups four DTOs around a company. They are an app-facing view with its media library and staff
 * list, the library items themselves, floor-plan images, and markers that place an environment on
 * a plan by Top and Left. Properties tagged [CampoApp] sit beside untagged ones, such as IdEmpresa
 * in EmpresaBibliotecaDTO and Descricao in PlantaDTO.
 */
using QualeMex.Base;
using QualeMex.Sports;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class EmpresaAppDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Logo { get; set; }
        /// <summary>
        /// Neither list is initialised, so both stay null until they are assigned.
        /// </summary>
        [CampoApp]
        public List<EmpresaBibliotecaDTO> ListaMidias { get; set; }
        [CampoApp]
        public List<FuncionarioAppDTO> ListaFuncionarios { get; set; }
    }

    public class EmpresaBibliotecaDTO : BaseDTO
    {

        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Arquivo { get; set; }
    }

    public class AmbientesPlantaDTO : BaseDTO
    {
        /// <summary>
        /// Top and Left are whole numbers, so any fractional position has to be rounded before it
        /// is stored.
        /// </summary>
        [CampoApp]
        public int Top { get; set; }

        [CampoApp]
        public int Left { get; set; }
        [CampoApp]
        public int IdLocalizacaoFacilities { get; set; }
        [CampoApp]
        public int IdAmbienteLocalizacaoFacilities { get; set; }

        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Status { get; set; }
    }

    public class PlantaDTO : BaseDTO
    {
        [CampoApp]
        public string PathPlanta { get; set; }
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }





}
