CREATE PROCEDURE [dbo].[SelectGraficoTarefaProgramadaTipoLimpezaMetros]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @TipoLimpeza INT,
    @Predio VARCHAR(MAX) = NULL,
    @QrCode VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per cleaning type (Labels: the task's Tipo) of the facilities tasks planned in the users'
    -- agendas for the period: the metres planned (Previsto, also as Datas), the metres answered for
    -- the tasks done (Realizado, also as DataSecundaria) and their share (Porcentagem, %). The lists
    -- (comma-joined, NULL for all) narrow the tasks by building (Predio: the rooms'
    -- LocalizacaoFacilities), QR code, the schedule's store (IdCliente), their agenda user's cargo and
    -- the user, and the schedules' companies (only @IdEmpresa when none is given); @TipoLimpeza
    -- (EnumTipoCronograma, 0 for all) keeps the tasks of that Tipo.
    SELECT P.Tipo AS Labels, CAST(CAST(SUM(P.Metragem) AS DECIMAL(18, 2)) AS VARCHAR(20)) AS Previsto, CAST(CAST(SUM(P.MetragemRealizada) AS DECIMAL(18, 2)) AS VARCHAR(20)) AS Realizado,
           CAST(SUM(P.Metragem) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(P.MetragemRealizada) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(ISNULL(100.0 * SUM(P.MetragemRealizada) / NULLIF(SUM(P.Metragem), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT AG.IdUsuario, AG.DataReferencia, T.Tipo, T.IdAmbienteLocalizacaoFacilities, T.Metragem,
                 CASE WHEN R.Id IS NULL THEN 0 ELSE 1 END AS Realizada, ISNULL(R.Metragem, 0) AS MetragemRealizada
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
          INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
          LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
          OUTER APPLY (SELECT TOP 1 RF.Id, RF.Metragem FROM [dbo].[RespostaFacilitiesCronogramaTarefas] RF
                       WHERE RF.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND RF.Ativo = 1 ORDER BY RF.Id) R
          WHERE FTA.Ativo = 1
            AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@Predio IS NULL OR ',' + @Predio + ',' LIKE '%,' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND (@QrCode IS NULL OR ',' + @QrCode + ',' LIKE '%,' + T.QRCode + ',%')
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
            AND (@TipoLimpeza = 0 OR T.Tipo = CAST(@TipoLimpeza AS VARCHAR(10)))
            AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')) P
    GROUP BY P.Tipo
    ORDER BY P.Tipo
END
