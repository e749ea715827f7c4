using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using WellaNix.Global;
using ZenraVel.Enums;

namespace SydeRo.Migrations {
    /// <summary>
    /// Seeds the lookup tables Dominio and Valor from the ZenraVel enums. Their Ids are supplied
    /// here, not by the database (see Context.OnModelCreating).
    /// </summary>
    internal sealed partial class Configuration {

        /// <summary>
        /// One Dominio per EnumDominio member, with the member's base code as Id and its name as
        /// Nome. Each ZenraVel.Enums enum whose lowest code falls in a domain's block (base to
        /// base + 99) is that domain's list: each member becomes a Valor with its code as Id, its
        /// name as Nome and its [Description] as Descricao. An enum whose block (100 and up) has no
        /// EnumDominio member, such as EnumStatusAvaliacaoImovel at 10900, gets a Dominio of its
        /// own named after it, so that the entities' keys to Valor find its codes. Enums that start
        /// below 100 (EnumEmpresa, EnumRelatorio …) are not lookups and are skipped; where two enums
        /// give the same code, the enum named after the domain wins. Rows that exist keep their
        /// Ativo and DataInclusao and are only corrected, so this is safe to run after every
        /// update.
        /// </summary>
        private void SeedDominioValor(Context context) {
            DateTime agora = DateTime.Now;

            var dominios = new Dictionary<int, string>();
            foreach (FieldInfo campo in typeof(EnumDominio).GetFields(BindingFlags.Public | BindingFlags.Static)) {
                int id = Convert.ToInt32(campo.GetRawConstantValue());
                if (!dominios.ContainsKey(id)) {
                    dominios.Add(id, campo.Name);
                }
            }

            var listasEnum = typeof(EnumDominio).Assembly.GetTypes()
                .Where(t => t.IsEnum && t.Namespace == typeof(EnumDominio).Namespace && t != typeof(EnumDominio))
                .Select(t => new {
                    Tipo = t,
                    Campos = t.GetFields(BindingFlags.Public | BindingFlags.Static),
                })
                .Where(l => l.Campos.Length > 0)
                .Select(l => new {
                    l.Tipo,
                    l.Campos,
                    IdDominio = l.Campos.Min(c => Convert.ToInt32(c.GetRawConstantValue())) / 100 * 100,
                })
                .Where(l => l.IdDominio >= 100)
                .OrderBy(l => l.Tipo.Name, StringComparer.Ordinal)
                .ToList();

            foreach (var lista in listasEnum) {
                if (!dominios.ContainsKey(lista.IdDominio)) {
                    dominios.Add(lista.IdDominio, lista.Tipo.Name.StartsWith("Enum") ? lista.Tipo.Name.Substring(4) : lista.Tipo.Name);
                }
            }

            var existentesDominio = context.Dominios.ToDictionary(d => d.Id);
            foreach (var item in dominios) {
                Dominio dominio;
                if (!existentesDominio.TryGetValue(item.Key, out dominio)) {
                    context.Dominios.Add(new Dominio { Id = item.Key, Nome = item.Value, Ativo = true, DataInclusao = agora });
                } else if (dominio.Nome != item.Value) {
                    dominio.Nome = item.Value;
                    dominio.DataAtualizacao = agora;
                }
            }
            context.SaveChanges();

            var valores = new Dictionary<int, Valor>();
            var listas = listasEnum
                .OrderBy(l => l.Tipo.Name == "Enum" + dominios[l.IdDominio] ? 0 : 1)
                .ThenBy(l => l.Tipo.Name, StringComparer.Ordinal);

            foreach (var lista in listas) {
                foreach (FieldInfo campo in lista.Campos) {
                    int id = Convert.ToInt32(campo.GetRawConstantValue());
                    if (valores.ContainsKey(id)) {
                        continue;
                    }
                    var descricao = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));
                    valores.Add(id, new Valor {
                        Id = id,
                        Nome = campo.Name,
                        Descricao = descricao == null ? null : descricao.Description,
                        IdDominio = lista.IdDominio,
                    });
                }
            }

            var existentesValor = context.Valores.ToDictionary(v => v.Id);
            foreach (Valor novo in valores.Values) {
                Valor valor;
                if (!existentesValor.TryGetValue(novo.Id, out valor)) {
                    novo.Ativo = true;
                    novo.DataInclusao = agora;
                    context.Valores.Add(novo);
                } else if (valor.Nome != novo.Nome || valor.IdDominio != novo.IdDominio || (novo.Descricao != null && valor.Descricao != novo.Descricao)) {
                    valor.Nome = novo.Nome;
                    valor.IdDominio = novo.IdDominio;
                    if (novo.Descricao != null) {
                        valor.Descricao = novo.Descricao;
                    }
                    valor.DataAtualizacao = agora;
                }
            }
            context.SaveChanges();
        }

        /// <summary>
        /// The request-log rows that the business classes store the app's records against by a fixed
        /// Id: 220 (the journeys written from the web), 338 (orders and evaluations) and 2369
        /// (positions, syncs and the app's journeys). Each is written once, with its Id.
        /// </summary>
        private void SeedJsonRetorno(Context context) {
            var fixos = new Dictionary<int, EnumTipoJsonRetorno> {
                { 220, EnumTipoJsonRetorno.Deslocamento },
                { 338, EnumTipoJsonRetorno.Pedido },
                { 2369, EnumTipoJsonRetorno.LocalizacaoUsuario },
            };
            var ids = fixos.Keys.ToList();
            var existentes = context.JsonRetorno.Where(j => ids.Contains(j.Id)).Select(j => j.Id).ToList();
            foreach (var fixo in fixos.Where(f => !existentes.Contains(f.Key))) {
                context.Database.ExecuteSqlCommand(
                    "SET IDENTITY_INSERT [dbo].[JsonRetorno] ON; " +
                    "INSERT INTO [dbo].[JsonRetorno] (Id, Json, IdTipoJsonRetorno, Ativo, DataInclusao) VALUES (@p0, @p1, @p2, 1, GETDATE()); " +
                    "SET IDENTITY_INSERT [dbo].[JsonRetorno] OFF",
                    fixo.Key, "{}", (int)fixo.Value);
            }
        }
    }
}
