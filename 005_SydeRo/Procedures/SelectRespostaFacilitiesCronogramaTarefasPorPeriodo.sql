CREATE PROCEDURE [dbo].[SelectRespostaFacilitiesCronogramaTarefasPorPeriodo]
    @IdEmpresa INT,
    @IdBandeira INT,
    @Data DATETIME
AS
BEGIN
    -- The facilities dashboard by period of the day of @Data: per store of the company (of the
    -- bandeira @IdBandeira; 0: all) and task period, by store and period, the schedule tasks planned
    -- in that day's agendas done (answered for that agenda day) of those planned ('1 de 2') and
    -- their share (a whole %).
    SELECT CONVERT(VARCHAR(10), CAST(@Data AS DATE), 103) AS DataReferencia, C.Id AS IdCliente, C.Nome AS Cliente, T.Periodo,
           CAST(SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END) AS VARCHAR(10)) + ' de ' + CAST(COUNT(*) AS VARCHAR(10)) AS Realizado,
           100 * SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END) / COUNT(*) AS Porcentagem
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda AND AG.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    WHERE FC.IdEmpresa = @IdEmpresa AND FTA.Ativo = 1
      AND (ISNULL(@IdBandeira, 0) = 0 OR C.IdBandeira = @IdBandeira)
      AND CAST(AG.DataReferencia AS DATE) = CAST(@Data AS DATE)
    GROUP BY C.Id, C.Nome, T.Periodo
    ORDER BY C.Nome, C.Id, T.Periodo
END
