CREATE PROCEDURE [dbo].[SelectRespostaFacilitiesCronogramaTarefas]
    @IdEmpresa INT,
    @IdBandeira INT,
    @Data DATETIME
AS
BEGIN
    -- The facilities dashboard's tasks of the day of @Data: each schedule task planned in an agenda
    -- of that day for a store of the company (of the bandeira @IdBandeira; 0: all), by store and
    -- order: the day (dd/MM/yyyy), the store, the task, its period, whether it was done (Concluída:
    -- answered for that agenda day; Não realizada: justified; else Pendente) and its share (100 or 0).
    SELECT CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS DataReferencia, C.Id AS IdCliente, C.Nome AS Cliente, T.Descricao AS Tarefa, T.Periodo,
           CASE WHEN CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END = 1 THEN 'Concluída'
                WHEN EXISTS (SELECT 1 FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J WHERE J.IdAgenda = AG.Id AND J.IdFacilitiesCronogramaTarefas = T.Id AND J.Ativo = 1) THEN 'Não realizada'
                ELSE 'Pendente' END AS Realizado,
           100 * CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS Porcentagem
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda AND AG.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    WHERE FC.IdEmpresa = @IdEmpresa AND FTA.Ativo = 1
      AND (ISNULL(@IdBandeira, 0) = 0 OR C.IdBandeira = @IdBandeira)
      AND CAST(AG.DataReferencia AS DATE) = CAST(@Data AS DATE)
    ORDER BY C.Nome, C.Id, FTA.Ordem, FTA.Id
END
