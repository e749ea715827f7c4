CREATE PROCEDURE [dbo].[SelectCalendarioMetaRealFacilities]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL
AS
BEGIN
    -- One calendar event per day of the period with the facilities tasks planned in the users' agendas
    -- for the period (Previsto), those done (Realizado: answered for that agenda day) in the company's
    -- schedules: title 'Realizado <done> de <planned>', start the day (yyyy-MM-dd), DataDefault the
    -- period's first day. The lists (ids joined by commas, NULL for all) narrow the users by cargo,
    -- regional, filial and id (IdPromotor) and the tasks by building (the schedule's store) and room.
    SELECT CONVERT(VARCHAR(10), CAST(@DataInicio AS DATE), 23) AS DataDefault,
           'Realizado ' + CAST(SUM(P.Realizada) AS VARCHAR(10)) + ' de ' + CAST(COUNT(*) AS VARCHAR(10)) AS title,
           CONVERT(VARCHAR(10), CAST(P.DataReferencia AS DATE), 23) AS start
    FROM (SELECT AG.IdUsuario, AG.DataReferencia, T.IdAmbienteLocalizacaoFacilities,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
                                     WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
          INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
          WHERE FTA.Ativo = 1
            AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND FC.IdEmpresa = @IdEmpresa
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
            AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')) P
    GROUP BY CAST(P.DataReferencia AS DATE)
    ORDER BY CAST(P.DataReferencia AS DATE)
END
