CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaCadastroExtrair]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL,
    @Status BIT
AS
BEGIN
    -- The export of the schedule cadastro: one row a task of the company's schedules that are
    -- active or inactive as @Status says and whose name or client holds @CampoBusca (NULL or
    -- empty: all), by schedule name and task.
    SELECT F.Id AS IdCronograma, F.Nome AS Cronograma, C.Codigo AS CodigoCliente, C.Nome AS Cliente, U.Codigo AS CodigoUsuario,
           U.Nome AS Usuario, T.QRCode, T.Descricao AS Tarefa, T.Tipo, T.Periodo, DS.Nome AS DiaSemana, T.Horario, T.HorarioTermino,
           T.Metragem, T.TempoMedio, A.Descricao AS Ambiente, L.Descricao AS Predio, FO.Nome AS Formulario,
           CASE WHEN T.Ativo = 1 THEN 'Ativo' ELSE 'Inativo' END AS StatusTarefa
    FROM [dbo].[FacilitiesCronograma] F
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.IdFacilitiesCronograma = F.Id
    LEFT JOIN [dbo].[Valor] DS ON DS.Id = T.IdTipoDiaSemana
    LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] A ON A.Id = T.IdAmbienteLocalizacaoFacilities
    LEFT JOIN [dbo].[LocalizacaoFacilities] L ON L.Id = A.IdLocalizacaoFacilities
    LEFT JOIN [dbo].[FacilitiesCronogramaTarefaFormulario] TF ON TF.IdFacilitiesCronogramaTarefa = T.Id AND TF.Ativo = 1
    LEFT JOIN [dbo].[Formulario] FO ON FO.Id = TF.IdFormulario
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR F.Nome LIKE '%' + @CampoBusca + '%' OR C.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY F.Nome, F.Id, T.Id
END
