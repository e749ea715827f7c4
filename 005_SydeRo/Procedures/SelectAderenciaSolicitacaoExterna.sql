CREATE PROCEDURE [dbo].[SelectAderenciaSolicitacaoExterna]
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
    -- The external requests of the company's facilities schedules opened in the period (tasks with
    -- a request status: Atendido 10100, Pendente 10101, NaoAtendido 10102), per status (by name),
    -- as their share (%) of all of them.
    -- The lists (ids joined by commas, NULL for all) narrow the schedules by their building
    -- (store), its bandeira and the bandeira's rede, and by their user's diretoria, regional,
    -- filial, cargo and id.
    SELECT V.Nome AS Descricao, CAST(100.0 * COUNT(*) / SUM(COUNT(*)) OVER () AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[Valor] V ON V.Id = T.IdStatusTarefa
    WHERE FC.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
      AND T.IdStatusTarefa IN (10100, 10101, 10102)
      AND CAST(T.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
      AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = FC.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(FC.IdUsuario AS VARCHAR(10)) + ',%')
    GROUP BY V.Id, V.Nome
    ORDER BY V.Nome
END
