CREATE PROCEDURE [dbo].[SelectVerificaDuplicidadeAgendaCronograma]
    @IdUsuario INT,
    @IdFacilitiesCronogramaTarefas INT,
    @DataReferencia DATETIME,
    @HorarioInicio NVARCHAR(10) = NULL,
    @HorarioTermino NVARCHAR(10) = NULL
AS
BEGIN
    -- The task already on the user's active agenda of that day at the same start and end times
    -- (one row each time: none, no duplicate).
    SELECT TA.Id
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] TA ON TA.IdAgenda = A.Id AND TA.Ativo = 1
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)
      AND TA.IdFacilitiesCronogramaTarefas = @IdFacilitiesCronogramaTarefas
      AND ISNULL(TA.HorarioInicio, '') = ISNULL(@HorarioInicio, '')
      AND ISNULL(TA.HorarioTermino, '') = ISNULL(@HorarioTermino, '')
END
