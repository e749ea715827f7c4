/*
 * Document kinds coded 7900 through 7909, ten contiguous members. No member is zero, so
 * default(EnumTipoDocumento) is unnamed.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoDocumento
  {
    RG = 7900 ,
    CPF = 7901 ,
    ComprovanteEndereco = 7902 ,
    AtestadoMedico = 7903 ,
    CarteiraConvenio = 7904 ,
    CartaoCNPJ = 7905 ,
    ContratoSocial = 7906 ,
    ApoliceSeguro = 7907 ,
    CertidaoNascimento = 7908 ,
    AvisoPrivacidade = 7909 
  }
}
