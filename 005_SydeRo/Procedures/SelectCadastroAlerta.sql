CREATE PROCEDURE [dbo].[SelectCadastroAlerta]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's alerts that are active or inactive as @Status says, whose title holds
    -- @CampoBusca (NULL or empty: all), by title, with the alert kind and rule names.
    SELECT A.Id, A.Titulo, A.Descricao, A.IdTipoAlerta, TA.Nome AS TipoAlerta, A.IdTipoRegraAlerta, TR.Nome AS TipoRegraAlerta,
           A.PreAlarme, A.Hora, A.IdEmpresa, A.Ativo, A.DataInclusao, A.DataAtualizacao
    FROM [dbo].[Alerta] A
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAlerta
    LEFT JOIN [dbo].[Valor] TR ON TR.Id = A.IdTipoRegraAlerta
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR A.Titulo LIKE '%' + @CampoBusca + '%')
    ORDER BY A.Titulo
END
