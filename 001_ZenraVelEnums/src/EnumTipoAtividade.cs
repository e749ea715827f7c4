/*
 * Three activity kinds with contiguous codes from 6200 to 6202.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoAtividade
  {
    Formulario= 6200 ,
    Cadastro = 6201 ,
    AssinaturaDocumento = 6202
    

  }
}
