CREATE PROCEDURE [dbo].[SelectMetaMatinalGerencial]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- For each of the company's active users under @IdUsuario with active morning targets this
    -- month, by name: the month's target (the sum of the product targets), the values entered
    -- for the month (MetaMatinalUsuario.Valor) and the share of the target reached in percent.
    SELECT T.IdUsuario, T.Usuario, T.MetaMensal, T.VendaMensal,
           CASE WHEN T.MetaMensal > 0 THEN T.VendaMensal * 100 / T.MetaMensal ELSE 0 END AS PorcentagemAtingidoMensal
    FROM (SELECT U.Id AS IdUsuario, U.Nome AS Usuario, SUM(M.Valor) AS MetaMensal,
                 ISNULL(SUM((SELECT SUM(MU.Valor) FROM [dbo].[MetaMatinalUsuario] MU WHERE MU.IdMetaMatinal = M.Id AND MU.Ativo = 1)), 0) AS VendaMensal
          FROM [dbo].[Usuario] U
          INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
          INNER JOIN [dbo].[MetaMatinal] M ON M.IdUsuario = U.Id AND M.Ativo = 1
          WHERE H.IdSuperior = @IdUsuario
            AND U.IdEmpresa = @IdEmpresa
            AND U.Ativo = 1
            AND M.Mes = MONTH(GETDATE())
            AND M.Ano = YEAR(GETDATE())
          GROUP BY U.Id, U.Nome) T
    ORDER BY T.Usuario
END
