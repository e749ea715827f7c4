CREATE PROCEDURE [dbo].[SelectAderenciaSolicitacaoExternaResposta]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The answers to the company's external requests opened in the period (schedule tasks with a
    -- request status: 10100 attended, 10101 pending, 10102 not attended), by opening: the building
    -- (the schedule's client), the request, its status, when it was opened, its first answer (user,
    -- start) and the minutes until it. The lists (ids joined by commas, NULL or empty: all) narrow
    -- the schedules by their building, its bandeira and the bandeira's rede, and by their user's
    -- current diretoria, regional, filial, cargo and id, as SelectAderenciaSolicitacaoExterna does.
    SELECT T.Id AS IdSolicitacao, C.Nome AS Cliente, T.Descricao AS Solicitacao, V.Nome AS Status, T.DataInclusao AS DataSolicitacao,
           RU.Nome AS Usuario, R.DataInicio AS DataResposta, DATEDIFF(MINUTE, T.DataInclusao, R.DataInicio) AS MinutosAteResposta
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[Valor] V ON V.Id = T.IdStatusTarefa
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MIN(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                       WHERE R1.IdFacilitiesCronogramaTarefas = T.Id AND R1.Ativo = 1)
    LEFT JOIN [dbo].[Usuario] RU ON RU.Id = R.IdUsuario
    WHERE FC.IdEmpresa = @IdEmpresa AND T.Ativo = 1 AND T.IdStatusTarefa IN (10100, 10101, 10102)
      AND CAST(T.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(FC.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY T.DataInclusao, T.Id
END
