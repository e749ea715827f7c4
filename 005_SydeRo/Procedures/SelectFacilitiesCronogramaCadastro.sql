CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaCadastro]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL,
    @Status BIT
AS
BEGIN
    -- The company's facility schedules that are active or inactive as @Status says, whose name or
    -- client holds @CampoBusca (NULL or empty: all), by name, one row a task (active or not; none:
    -- one row with no task, whose IdFacilitiesCronograma is then NULL), as the repository groups
    -- them back into schedules by Id and tasks by IdFacilitiesCronograma.
    SELECT F.Id, T.IdFacilitiesCronograma, F.Nome, F.IdCliente, C.Nome AS Cliente, F.IdUsuario, U.Nome AS Usuario, F.Imagem, F.IdEmpresa,
           F.Ativo, F.DataInclusao, F.DataAtualizacao,
           T.Id AS IdFacilitiesCronogramaTarefa, T.QRCode, T.Descricao, T.Periodo, T.Imagem AS Arquivo, T.Metragem, T.TempoMedio, T.Tipo,
           T.Horario, T.HorarioTermino, T.IdTipoDiaSemana, DS.Nome AS DiaSemana, T.Ativo AS AtivoTarefa, T.DataAtualizacao AS DataAtualizacaoTarefa
    FROM [dbo].[FacilitiesCronograma] F
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    LEFT JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.IdFacilitiesCronograma = F.Id
    LEFT JOIN [dbo].[Valor] DS ON DS.Id = T.IdTipoDiaSemana
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR F.Nome LIKE '%' + @CampoBusca + '%' OR C.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY F.Nome, F.Id, T.Id
END
