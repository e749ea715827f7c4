namespace QualeMex.Global
{
    /// <summary>
    /// A day of the agenda's week or month view (SelectDiasSemanas / SelectDiasMes); id and
    /// name, like DiasSemanaDTO.
    /// </summary>
    public class DiasMesDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
