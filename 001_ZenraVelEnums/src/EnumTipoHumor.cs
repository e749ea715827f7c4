/*
 * Mood codes run contiguously from 6800 to 6810, eleven members, so the zero default names none.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoHumor
  {
    Feliz = 6800, 
    Animado = 6801, 
    Ansioso = 6802, 
    Incomodado= 6803, 
    Triste = 6804, 
    Motivado = 6805, 
    Desmotivado = 6806, 
    Doente = 6807, 
    Bem = 6808, 
    Sobrecarregado = 6809, 
    Estressado = 6810
  }
}
