CREATE PROCEDURE [dbo].[SelectRetornoFormularioEditavelCadastro]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdStatus VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active editable reports made in the period (whole days), newest first, with
    -- client, executor, evaluator and status; the lists (ids joined by commas, NULL for all)
    -- narrow them by executor, client, status (StatusProcesso) and the form they were made from
    -- (the form of the report's name); @IdUsuarioLogado is the user asking.
    SELECT FE.Id, FE.Nome, FE.Descricao, FE.IdCliente, C.Nome AS Cliente, FE.IdExecutor, E.Nome AS Executor, FE.IdAvaliador,
           A.Nome AS Avaliador, FE.StatusProcesso, S.Nome AS Status, FE.DataRelatorio, FE.DataInclusao, FE.DataAtualizacao
    FROM [dbo].[FormularioEditavel] FE
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FE.IdCliente
    LEFT JOIN [dbo].[Usuario] E ON E.Id = FE.IdExecutor
    LEFT JOIN [dbo].[Usuario] A ON A.Id = FE.IdAvaliador
    LEFT JOIN [dbo].[Valor] S ON S.Id = FE.StatusProcesso
    WHERE FE.IdEmpresa = @IdEmpresa
      AND FE.Ativo = 1
      AND FE.DataInclusao >= CAST(@DataInicio AS DATE) AND FE.DataInclusao < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdUsuario, '') = '' OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(FE.IdExecutor AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdCliente, '') = '' OR ',' + @IdCliente + ',' LIKE '%,' + CAST(FE.IdCliente AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdStatus, '') = '' OR ',' + @IdStatus + ',' LIKE '%,' + CAST(FE.StatusProcesso AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdFormulario, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[Formulario] F WHERE F.Nome = FE.Nome AND F.IdEmpresa = FE.IdEmpresa
                                              AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(F.Id AS VARCHAR(10)) + ',%'))
    ORDER BY FE.DataInclusao DESC, FE.Id DESC
END
