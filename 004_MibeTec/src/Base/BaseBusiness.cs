using AutoMapper;
using BelreVik.Base;
using WellaNix.Base;
using ZenraVel.Retornos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MibeTec.Base
{
    /// <summary>
    /// Base of the business classes. T is the DTO the business hands out; the entity behind it is
    /// the one of the repository (a BaseRepositorio) that the derived class holds in a field.
    /// </summary>
    public class BaseBusiness<T> where T : class
    {
        /// <summary>
        /// The entity and repository types behind T, for the classes that name them. When
        /// RepositoryType is not set, the repository field of the derived class is used.
        /// </summary>
        protected Type EntityType { get; set; }
        protected Type RepositoryType { get; set; }

        /// <summary>
        /// Every row of the business's repository, mapped by property name to T.
        /// </summary>
        public virtual Retorno<List<T>> GetAll()
        {
            Retorno<List<T>> retorno = new Retorno<List<T>>();

            try
            {
                object repositorio = Repositorio();

                if (repositorio == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Nenhum repositório encontrado para " + GetType().Name;
                    return retorno;
                }

                MethodInfo getAll = repositorio.GetType().GetMethod("GetAll", Type.EmptyTypes);
                IEnumerable entidades = (IEnumerable)getAll.Invoke(repositorio, null);

                retorno.Data = Mapper.DynamicMap<List<T>>(entidades.Cast<object>().ToList());
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = (ex is TargetInvocationException && ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// A new entity E filled from the DTO by property name, active and stamped with the current
        /// time. Its Id is 0 whatever the DTO holds, so the repository inserts it.
        /// </summary>
        protected E InsertEntidade<E>(object dto) where E : BaseEntidade
        {
            E entidade = Mapper.DynamicMap<E>(dto);

            entidade.Id = 0;
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }

        /// <summary>
        /// The repository of the business: the one of RepositoryType when it is set, else the
        /// repository field of the derived class whose entity is EntityType or is named after T
        /// (T without its "DTO" suffix), else the first one found.
        /// </summary>
        protected object Repositorio()
        {
            if (RepositoryType != null)
            {
                for (Type tipo = GetType(); tipo != null && tipo != typeof(BaseBusiness<T>); tipo = tipo.BaseType)
                {
                    foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (RepositoryType.IsAssignableFrom(campo.FieldType) && campo.GetValue(this) != null)
                            return campo.GetValue(this);
                    }
                }

                return Activator.CreateInstance(RepositoryType);
            }

            string nomeEntidade = typeof(T).Name.EndsWith("DTO") ? typeof(T).Name.Substring(0, typeof(T).Name.Length - 3) : typeof(T).Name;
            object primeiro = null;

            for (Type tipo = GetType(); tipo != null && tipo != typeof(BaseBusiness<T>); tipo = tipo.BaseType)
            {
                foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type entidade = TipoEntidade(campo.FieldType);
                    if (entidade == null)
                        continue;

                    object valor = campo.GetValue(this);
                    if (valor == null)
                        continue;

                    if (entidade == EntityType || entidade.Name == nomeEntidade)
                        return valor;

                    if (primeiro == null)
                        primeiro = valor;
                }
            }

            return primeiro;
        }

        private static Type TipoEntidade(Type tipoRepositorio)
        {
            for (Type tipo = tipoRepositorio; tipo != null && tipo != typeof(object); tipo = tipo.BaseType)
            {
                if (tipo.IsGenericType && tipo.GetGenericTypeDefinition() == typeof(BaseRepositorio<>))
                    return tipo.GetGenericArguments()[0];
            }

            return null;
        }
    }
}
