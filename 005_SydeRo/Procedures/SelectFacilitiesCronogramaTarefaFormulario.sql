CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaTarefaFormulario]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The active form links of the active tasks of the company's active schedules assigned to
    -- the user.
    SELECT TF.Id, TF.Ativo, TF.IdFacilitiesCronogramaTarefa, TF.IdFormulario
    FROM [dbo].[FacilitiesCronogramaTarefaFormulario] TF
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = TF.IdFacilitiesCronogramaTarefa
    INNER JOIN [dbo].[FacilitiesCronograma] C ON C.Id = T.IdFacilitiesCronograma
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.IdUsuario = @IdUsuario
      AND C.Ativo = 1
      AND T.Ativo = 1
      AND TF.Ativo = 1
    ORDER BY TF.IdFacilitiesCronogramaTarefa, TF.IdFormulario
END
