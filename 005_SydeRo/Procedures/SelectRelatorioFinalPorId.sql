CREATE PROCEDURE [dbo].[SelectRelatorioFinalPorId]
    @Id INT
AS
BEGIN
    -- One final report with user, client, status and evaluator.
    SELECT R.Id, R.IdUsuario, U.Nome AS Usuario, R.IdEmpresa, R.IdCliente, C.Nome AS Cliente, R.IdStatus, S.Nome AS Status, R.Descricao,
           R.IdAvaliador, A.Nome AS Avaliador, R.Observacao, R.Ativo, R.DataInclusao, R.DataAtualizacao
    FROM [dbo].[RelatorioFinal] R
    LEFT JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    LEFT JOIN [dbo].[Valor] S ON S.Id = R.IdStatus
    LEFT JOIN [dbo].[Usuario] A ON A.Id = R.IdAvaliador
    WHERE R.Id = @Id
END
