/*
 * Gives one glove material to three users: one receives an unsigned and a signed delivery, the
 * other two receive signed ones only. The chart counts each user once, so a single unsigned
 * delivery puts that user on the unsigned side.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.EPIs;
using WellaNix.SolicitacaoMaterials;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// ServiceWebGrafico's users with protective equipment over SOAP: those with some still waiting
    /// for the signature (stock status 9200) against those with all signed (9201).
    /// </summary>
    [Collection("Servidor")]
    public class EPITests
    {
        public EPITests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void UsuariosComEpiSemAssinaturaContraAssinados()
        {
            var v = new Visitas();
            var chefe = v.Usuario(EnumTipoCargo.Supervisor);
            var loja = v.Cliente();
            var luva = Cadastro.Salvar(new Material { Nome = Cadastro.Unico("Luva "), IdEmpresa = v.Empresa.Id });
            // Each call saves one manual delivery of one glove at the store, recorded by the
            // supervisor for the given user.
            void Entregar(WellaNix.Usuarios.Usuario u, int status) => Cadastro.Salvar(new EstoqueEPI { IdMaterial = luva.Id, Qtde = 1, IdTipoStatusEstoqueEPI = status, IdCliente = loja.Id, IdEmpresa = v.Empresa.Id, IdUsuarioInclusao = chefe.Id, IdUsuario = u.Id, IdAtualizacaoEstoqueEPI = (int)EnumAtualizacaoEstoqueEPI.Manual });
            var ana = v.Usuario();
            Entregar(ana, 9200);
            Entregar(ana, 9201);
            Entregar(v.Usuario(), 9201);
            Entregar(v.Usuario(), 9201);

            var grafico = Grafico.Canal().SelectGraficoUsuarioSemAssinaturaEPI(v.Empresa.Id, chefe.Id);
            Assert.True(grafico.Sucesso, grafico.Mensagem);
            // 1 of 3 users is 33,33 and 2 of 3 is 66,67, rounded to two places.
            Assert.Equal(new[] { "Sem assinatura 1 33,33", "Com assinatura 2 66,67" }, grafico.Data.Select(g => g.Labels + " " + g.Datas.ToString("0.##") + " " + g.Porcentagem));
        }
    }
}
