/*
 * Marker attribute with no data. Without an AttributeUsage it defaults to any target, used once
 * per target, and inherited.
 */
using System;

namespace ZenraVel.Atributos
{
  public class CampoApp : Attribute
  {
    public CampoApp() { }
  }
}
