/*
 * Describes a stock EPI item as it is shown for a user: material, quantity, status, optional media
 * and form ids, a date, stock id, image string and media flag. It has no base type.
 * IdAtualizacaoEstoqueEPI is the only member without CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.EPIs
{
    public class UsuarioEstoqueEPIDTO
    {
        [CampoApp]
        public int IdMaterial { get; set; }
        [CampoApp]
        public string Material { get; set; }
        [CampoApp]
        public int Quantidade { get; set; }
        [CampoApp]
        public string TipoStatus { get; set; }
        [CampoApp]
        public int IdTipoStatusEstoqueEPI { get; set; }
        [CampoApp]
        public int? IdMidia { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public int? IdFormulario { get; set; }
        [CampoApp]
        public int IdEstoqueEPI { get; set; }
        public int IdAtualizacaoEstoqueEPI { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public bool UtilizaMidia { get; set; }
    }
}
