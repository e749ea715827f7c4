/*
 * A class registration that ties a name to a client, a court and a class category, each given by
 * an id and a matching object.
 */
namespace QualeMex.Sports
{
    public class CadastroTurmaDTO : Base.BaseDTO
    {
        public int IdCliente { get; set; }
        public string Nome { get; set; }
        public int IdQuadra { get; set; }
        public virtual QuadraDTO Quadra { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCategoriaTurma { get; set; }
        public virtual CategoriaTurmaDTO CategoriaTurma { get; set; }

    }
}
