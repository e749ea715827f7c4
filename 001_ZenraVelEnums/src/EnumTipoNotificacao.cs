/*
 * Seven consecutive notification kinds, coded 6900 to 6906.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoNotificacao
    {
        Chat = 6900,
        Texto = 6901,
        Image = 6902,
        Lista = 6903,
        Push = 6904,
        InfoApp = 6905,
        Json = 6906
    }
}
