CREATE PROCEDURE [dbo].[SelectTarefasAtivas]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CampoBusca NVARCHAR(200) = NULL,
    @IdCronograma INT
AS
BEGIN
    -- The active tasks of the company's active facility schedules of @IdUsuario (0: any user)
    -- and of the schedule @IdCronograma (0: any), whose description, QR code or schedule name
    -- holds @CampoBusca (NULL or empty: all), by schedule and description.
    SELECT T.Id, T.Id AS IdFacilitiesCronogramaTarefas, T.Descricao AS Tarefa, T.QRCode, T.Tipo, T.Periodo, T.Horario, T.HorarioTermino,
           T.TempoMedio, T.Metragem, F.Id AS IdFacilitiesCronograma, F.Nome AS Cronograma, F.IdCliente, C.Nome AS Cliente, F.IdUsuario
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] F ON F.Id = T.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
      AND T.Ativo = 1
      AND (@IdUsuario = 0 OR F.IdUsuario = @IdUsuario)
      AND (@IdCronograma = 0 OR F.Id = @IdCronograma)
      AND (ISNULL(@CampoBusca, '') = '' OR T.Descricao LIKE '%' + @CampoBusca + '%' OR T.QRCode LIKE '%' + @CampoBusca + '%'
           OR F.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY F.Nome, T.Descricao
END
