/*
 * Flat tracking row for a user: order, name, code, coordinates, battery, phone, device, network,
 * GPS and address. DataInclusao and Horas are strings here, unlike the DateTime DataInclusao on
 * BaseDTO, which this class does not inherit.
 */
namespace QualeMex.Roteirizacao
{
    public class RoteirizacaoDTO
    {
        public int Ordem { get; set; }
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string DataInclusao { get; set; }
        public string Horas { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string StatusRede { get; set; }
        public string GPS { get; set; }
        public string Endereco { get; set; }
    }
}
