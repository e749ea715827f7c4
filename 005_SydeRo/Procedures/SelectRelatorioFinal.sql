CREATE PROCEDURE [dbo].[SelectRelatorioFinal]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active final reports made in the period (whole days), newest first, with
    -- user, client, status and evaluator; the lists (ids joined by commas, NULL for all) narrow
    -- them by user and client; @IdUsuarioLogado is the user asking.
    SELECT R.Id, R.IdUsuario, U.Nome AS Usuario, R.IdCliente, C.Nome AS Cliente, R.IdStatus, S.Nome AS Status, R.Descricao,
           R.IdAvaliador, A.Nome AS Avaliador, R.Observacao, R.DataInclusao, R.DataAtualizacao
    FROM [dbo].[RelatorioFinal] R
    LEFT JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    LEFT JOIN [dbo].[Valor] S ON S.Id = R.IdStatus
    LEFT JOIN [dbo].[Usuario] A ON A.Id = R.IdAvaliador
    WHERE R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
      AND R.DataInclusao >= CAST(@DataInicio AS DATE) AND R.DataInclusao < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdUsuario, '') = '' OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(R.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdCliente, '') = '' OR ',' + @IdCliente + ',' LIKE '%,' + CAST(R.IdCliente AS VARCHAR(10)) + ',%')
    ORDER BY R.DataInclusao DESC, R.Id DESC
END
