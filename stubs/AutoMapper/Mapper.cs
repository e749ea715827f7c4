// Stand-in for AutoMapper's static Mapper.DynamicMap<T>(object), which no served AutoMapper version
// still has. Copies by property name (case-insensitive) into a new T: simple values converted where
// the types differ (nullable <-> non-nullable, enum <-> number or text), lists and other collections
// element by element, nested objects recursively, DataTable rows and DataRow columns by column name;
// DynamicMap<TSource, TDestination> reads an IDataReader's rows the same way.
// A null source gives default(T); a null nested collection gives an empty one. An object already
// being mapped higher up the same path (EF navigation cycles) and anything deeper than
// ProfundidadeMaxima is left null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace AutoMapper
{
    public static class Mapper
    {
        /// <summary>
        /// Níveis de objetos aninhados copiados abaixo da raiz; além disso a propriedade fica nula.
        /// </summary>
        private const int ProfundidadeMaxima = 10;

        private static readonly object Ignorar = new object();

        /// <summary>
        /// Copia a origem para um novo T, propriedade por propriedade pelo nome.
        /// </summary>
        public static T DynamicMap<T>(object source)
        {
            if (source == null)
                return default(T);

            var caminho = new HashSet<object>(ReferenciaComparer.Instancia);
            var resultado = Converter(source, typeof(T), 0, caminho, true);
            if (resultado == Ignorar || resultado == null)
                return default(T);
            return (T)resultado;
        }

        /// <summary>
        /// Como DynamicMap&lt;T&gt;; um IDataReader é lido linha por linha, colunas pelo nome.
        /// </summary>
        public static TDestination DynamicMap<TSource, TDestination>(TSource source)
        {
            if (source is IDataReader leitor)
            {
                var tabela = new DataTable();
                tabela.Load(leitor);
                return DynamicMap<TDestination>(tabela);
            }
            return DynamicMap<TDestination>(source);
        }

        private static object Converter(object origem, Type destino, int nivel, HashSet<object> caminho, bool raiz)
        {
            if (origem == null || origem is DBNull)
            {
                // Uma coleção aninhada sem origem vira coleção vazia, para quem a percorre depois.
                var elementoVazio = raiz || EhSimples(destino) ? null : TipoElemento(destino);
                if (elementoVazio != null)
                    return ConverterColecao(new object[0], destino, elementoVazio, nivel, caminho, false);
                return ValorPadrao(destino);
            }

            var tipoOrigem = origem.GetType();
            var subjacente = Nullable.GetUnderlyingType(destino);
            if (subjacente != null)
                destino = subjacente;

            if (destino == typeof(object))
                return origem;

            if (EhSimples(destino) || EhSimples(tipoOrigem))
                return ConverterSimples(origem, tipoOrigem, destino);

            if (origem is DataTable tabela)
                origem = tabela.Rows.Cast<DataRow>().ToList();

            var tipoElemento = TipoElemento(destino);
            if (tipoElemento != null)
            {
                if (!(origem is IEnumerable itens))
                    return Ignorar;
                return ConverterColecao(itens, destino, tipoElemento, nivel, caminho, raiz);
            }

            if (origem is IEnumerable && !(origem is DataRow))
                return destino.IsAssignableFrom(tipoOrigem) ? origem : Ignorar;

            // Objetos aninhados do mesmo tipo (ou de um tipo derivado) ficam com a mesma referência.
            if (!raiz && destino.IsAssignableFrom(tipoOrigem))
                return origem;

            if (nivel > ProfundidadeMaxima || caminho.Contains(origem))
                return null;

            var construtor = destino.IsAbstract || destino.IsInterface
                ? null
                : destino.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (construtor == null && !destino.IsValueType)
                return destino.IsAssignableFrom(tipoOrigem) ? origem : Ignorar;

            var objeto = construtor != null ? construtor.Invoke(null) : Activator.CreateInstance(destino);

            caminho.Add(origem);
            try
            {
                if (origem is DataRow linha)
                    CopiarLinha(linha, objeto, destino, nivel, caminho);
                else
                    CopiarPropriedades(origem, tipoOrigem, objeto, destino, nivel, caminho);
            }
            finally
            {
                caminho.Remove(origem);
            }

            return objeto;
        }

        private static void CopiarPropriedades(object origem, Type tipoOrigem, object objeto, Type destino, int nivel, HashSet<object> caminho)
        {
            var propriedadesOrigem = PropriedadesLegiveis(tipoOrigem);

            foreach (var propriedade in PropriedadesGravaveis(destino))
            {
                PropertyInfo propriedadeOrigem;
                // Properties are paired only by the same name, ignoring case. AutoMapper also
                // flattens, filling a destination property such as CustomerName from
                // Customer.Name, which this stub never does.
                if (!propriedadesOrigem.TryGetValue(propriedade.Name, out propriedadeOrigem))
                    continue;

                object valor;
                try
                {
                    valor = propriedadeOrigem.GetValue(origem, null);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    // The getter's own exception is rethrown unwrapped, where AutoMapper wraps an
                    // exception raised during mapping in an AutoMapperMappingException.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }

                Atribuir(objeto, propriedade, valor, nivel, caminho);
            }
        }

        private static void CopiarLinha(DataRow linha, object objeto, Type destino, int nivel, HashSet<object> caminho)
        {
            var colunas = linha.Table.Columns;
            foreach (var propriedade in PropriedadesGravaveis(destino))
            {
                if (!colunas.Contains(propriedade.Name))
                    continue;
                Atribuir(objeto, propriedade, linha[colunas[propriedade.Name]], nivel, caminho);
            }
        }

        private static void Atribuir(object objeto, PropertyInfo propriedade, object valor, int nivel, HashSet<object> caminho)
        {
            var convertido = Converter(valor, propriedade.PropertyType, nivel + 1, caminho, false);
            if (convertido == Ignorar)
                return;
            if (convertido == null && propriedade.PropertyType.IsValueType && Nullable.GetUnderlyingType(propriedade.PropertyType) == null)
                return;
            propriedade.SetValue(objeto, convertido, null);
        }

        private static object ConverterColecao(IEnumerable itens, Type destino, Type tipoElemento, int nivel, HashSet<object> caminho, bool raiz)
        {
            if (!raiz && nivel > ProfundidadeMaxima)
                return null;

            var tipoLista = typeof(List<>).MakeGenericType(tipoElemento);
            var lista = (IList)Activator.CreateInstance(tipoLista);
            foreach (var item in itens)
            {
                // Os elementos de uma lista raiz são copiados como a raiz; os aninhados seguem a regra geral.
                var elemento = Converter(item, tipoElemento, raiz ? 0 : nivel + 1, caminho, raiz);
                if (elemento == Ignorar)
                    elemento = ValorPadrao(tipoElemento);
                lista.Add(elemento);
            }

            if (destino.IsArray)
            {
                var vetor = Array.CreateInstance(tipoElemento, lista.Count);
                lista.CopyTo(vetor, 0);
                return vetor;
            }

            if (destino.IsAssignableFrom(tipoLista))
                return lista;

            if (!destino.IsAbstract && !destino.IsInterface && destino.GetConstructor(Type.EmptyTypes) != null)
            {
                var colecao = Activator.CreateInstance(destino);
                var adicionar = destino.GetMethod("Add", new[] { tipoElemento });
                if (adicionar == null)
                    return Ignorar;
                foreach (var elemento in lista)
                    adicionar.Invoke(colecao, new[] { elemento });
                return colecao;
            }

            return Ignorar;
        }

        private static object ConverterSimples(object origem, Type tipoOrigem, Type destino)
        {
            if (destino.IsAssignableFrom(tipoOrigem))
                return origem;

            try
            {
                if (destino == typeof(string))
                    return Convert.ToString(origem, CultureInfo.InvariantCulture);

                if (destino.IsEnum)
                {
                    if (origem is string texto)
                        return Enum.Parse(destino, texto, true);
                    if (origem is IConvertible)
                        return Enum.ToObject(destino, Convert.ChangeType(origem, Enum.GetUnderlyingType(destino), CultureInfo.InvariantCulture));
                    return Ignorar;
                }

                if (destino == typeof(Guid))
                    return origem is string guid ? Guid.Parse(guid) : Ignorar;

                if (destino == typeof(TimeSpan))
                    return origem is string tempo ? TimeSpan.Parse(tempo, CultureInfo.InvariantCulture) : Ignorar;

                if (destino == typeof(DateTimeOffset))
                    return origem is DateTime data ? new DateTimeOffset(data) : Ignorar;

                if (origem is DateTimeOffset dataOffset && destino == typeof(DateTime))
                    return dataOffset.DateTime;

                if (origem is IConvertible && typeof(IConvertible).IsAssignableFrom(destino))
                {
                    if (tipoOrigem.IsEnum)
                        origem = Convert.ChangeType(origem, Enum.GetUnderlyingType(tipoOrigem), CultureInfo.InvariantCulture);
                    return Convert.ChangeType(origem, destino, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentException)
            {
            }

            // A value that cannot be converted is silently dropped, so the destination property
            // keeps its default. AutoMapper instead throws an AutoMapperMappingException when a
            // member's conversion fails.
            return Ignorar;
        }

        private static bool EhSimples(Type tipo)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(decimal)
                || tipo == typeof(DateTime) || tipo == typeof(DateTimeOffset) || tipo == typeof(TimeSpan)
                || tipo == typeof(Guid) || tipo == typeof(byte[]);
        }

        /// <summary>
        /// O tipo do elemento quando o destino é um vetor ou uma coleção genérica; senão null.
        /// </summary>
        private static Type TipoElemento(Type destino)
        {
            if (destino == typeof(string))
                return null;
            if (destino.IsArray)
                return destino.GetElementType();

            var enumeravel = destino.IsGenericType && destino.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? destino
                : destino.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumeravel?.GetGenericArguments()[0];
        }

        private static object ValorPadrao(Type tipo)
        {
            return tipo.IsValueType && Nullable.GetUnderlyingType(tipo) == null ? Activator.CreateInstance(tipo) : null;
        }

        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> LegiveisPorTipo = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        private static readonly Dictionary<Type, PropertyInfo[]> GravaveisPorTipo = new Dictionary<Type, PropertyInfo[]>();

        private static Dictionary<string, PropertyInfo> PropriedadesLegiveis(Type tipo)
        {
            lock (LegiveisPorTipo)
            {
                Dictionary<string, PropertyInfo> propriedades;
                if (!LegiveisPorTipo.TryGetValue(tipo, out propriedades))
                {
                    propriedades = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    // Percorre do tipo mais derivado para a base, assim uma propriedade redeclarada ('new') vence.
                    foreach (var propriedade in tipo.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (!propriedade.CanRead || propriedade.GetIndexParameters().Length > 0 || propriedade.GetGetMethod() == null)
                            continue;
                        PropertyInfo existente;
                        if (!propriedades.TryGetValue(propriedade.Name, out existente) || Profundidade(propriedade.DeclaringType) > Profundidade(existente.DeclaringType))
                            propriedades[propriedade.Name] = propriedade;
                    }
                    LegiveisPorTipo[tipo] = propriedades;
                }
                return propriedades;
            }
        }

        private static PropertyInfo[] PropriedadesGravaveis(Type tipo)
        {
            lock (GravaveisPorTipo)
            {
                PropertyInfo[] propriedades;
                if (!GravaveisPorTipo.TryGetValue(tipo, out propriedades))
                {
                    propriedades = tipo.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                        .Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                        .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                        .Select(g => g.OrderByDescending(p => Profundidade(p.DeclaringType)).First())
                        .ToArray();
                    GravaveisPorTipo[tipo] = propriedades;
                }
                return propriedades;
            }
        }

        private static int Profundidade(Type tipo)
        {
            var profundidade = 0;
            for (var t = tipo; t != null; t = t.BaseType)
                profundidade++;
            return profundidade;
        }

        /// <summary>
        /// Compara objetos pela referência, para o caminho de objetos em cópia.
        /// </summary>
        private sealed class ReferenciaComparer : IEqualityComparer<object>
        {
            public static readonly ReferenciaComparer Instancia = new ReferenciaComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
