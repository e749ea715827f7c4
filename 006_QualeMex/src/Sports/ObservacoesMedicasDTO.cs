/*
 * A student's medical note that carries the disease as IdDoenca and as a nested DoencaDTO, unlike
 * the string Doenca in ObservacoesMedicasAppDTO.
 */
namespace QualeMex.Sports
{
    using Base;
    using ZenraVel.Atributos;

    public class ObservacoesMedicasDTO : BaseDTO
    {
        public int IdAluno { get; set; }

        public string Descricao { get; set; }

        public DoencaDTO Doenca { get; set; }

        public int IdEmpresa { get; set; }

        public int IdDoenca { get; set; }
    }
}
